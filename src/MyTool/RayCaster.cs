/*
 * Finds 2D colliders under the mouse: it converts the mouse's screen position into world space
 * through Camera.main and casts a ray with zero direction, which only hits colliders that contain
 * that point.
 */
using UnityEngine;
using System.Collections.Generic;
namespace MyTool
{
    public class RayCaster
    {
        /// <summary>
        /// 屏幕点击位置点Raycast 2D
		/// 返回点击到的Collider的transform
		/// 如果没有返回null
        /// </summary>
        /// <returns></returns>
        public static Transform CheckKickCollider()
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                // Only the first collider hit is returned; CheckAllCollider collects all of them.
                return hit.collider.gameObject.transform;
            }
            return null;
        }


        /// <summary>
        /// 屏幕点击位置点Raycast 2D
		/// 返回所有点击到的Collider的transform
		/// 如果没有返回空列表
        /// </summary>
        /// <returns></returns>
        public static List<Transform> CheckAllCollider()
        {
            //发射的射线与二维平面的交点信息
            RaycastHit2D[] hits = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            List<Transform> transforms = new List<Transform>();
            if (hits!=null)
            {
                for (int i = 0; i < hits.Length; i++)
                {
                    // The list keeps the order of the hits from RaycastAll, and it stays empty
                    // rather than null when nothing is hit.
                    transforms.Add(hits[i].collider.gameObject.transform);
                }
            }
            return transforms;
        }
    }
}
