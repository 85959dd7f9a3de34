/*
 * Swaps the sprite on this object's SpriteRenderer between a normal and a hazy classroom image on
 * request.
 */
using UnityEngine;

public class ClassEnviroment : MonoBehaviour
{
    public Sprite NormalClassSprite;
    public Sprite HazyClassSprite;
    public void BecomeHazyScean()
    {
        GetComponent<SpriteRenderer>().sprite = HazyClassSprite;
    }
    public void BecomeNormalScean()
    {
        GetComponent<SpriteRenderer>().sprite = NormalClassSprite;
    }
}
