// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events) and the
// CanvasGroup: plain state, called members only. Button.onClick is run by the start's `tap`.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        // The calls wired in the editor, each a target and its method's name: serialized, so a copy
        // of the object keeps them, pointed at the copy's own target. They run before the others.
        [SerializeField] List<UnityEngine.Object> persistentTargets = new List<UnityEngine.Object>();
        [SerializeField] List<string> persistentMethods = new List<string>();
        public void AddPersistentListener(UnityEngine.Object target, string method)
        {
            persistentTargets.Add(target);
            persistentMethods.Add(method);
        }
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke()
        {
            for (int i = 0; i < persistentTargets.Count; i++)
                StandIn.Engine.FindMethod(persistentTargets[i].GetType(), persistentMethods[i]).Invoke(persistentTargets[i], null);
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public GameObject pointerPress;
    }
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

    public class EventSystem : UIBehaviour
    {
        static readonly EventSystem shared = new EventSystem();
        public static EventSystem current => shared;
        /// <summary>True in the frame of a tap that the player made on a UI object.</summary>
        public bool IsPointerOverGameObject() => StandIn.Engine.TapFrame == StandIn.Engine.FrameCount && StandIn.Engine.TapOnUI;
        /// <summary>
        /// Ignores pointerId, so any tap on UI counts; Unity asks about that one pointer only.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId) => IsPointerOverGameObject();
    }
}

namespace UnityEngine.UI
{
    public class Graphic : EventSystems.UIBehaviour
    {
        public Color color = Color.white;
    }
    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
        public int fontSize = 14;
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
    }

    public class Selectable : EventSystems.UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable, EventSystems.IPointerClickHandler
    {
        bool state;
        public bool isOn
        {
            get => state;
            // Stores the value only; Unity's Toggle also raises onValueChanged when the value
            // changes.
            set => state = value;
        }
        // A click flips it (Unity's Toggle.OnPointerClick).
        public void OnPointerClick(EventSystems.PointerEventData eventData) { if (interactable && isActiveAndEnabled) isOn = !isOn; }
    }

    public class InputField : Selectable
    {
        public Text textComponent;
        string value = "";
        public string text
        {
            get => value;
            set
            {
                this.value = value ?? "";
                if (textComponent != null) textComponent.text = this.value;
            }
        }
    }

    public class BaseMeshEffect : EventSystems.UIBehaviour { }
    public class Shadow : BaseMeshEffect
    {
        public Color effectColor;
        public Vector2 effectDistance;
    }
    public class Outline : Shadow { }

    public class LayoutGroup : EventSystems.UIBehaviour
    {
        public RectOffset padding = new RectOffset();
    }
    public class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing;
    }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 spacing;
    }
}

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        public int left, top;
    }
}
