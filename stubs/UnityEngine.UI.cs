// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events): the widgets the scripts and scenes
// use, holding what they show for the host's screen.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    /// <summary>Persistent calls, as a scene holds them: a target, a method's name and its argument.</summary>
    public class UnityEvent
    {
        public List<(Object target, string method, object argument)> calls = new List<(Object, string, object)>();

        public void AddPersistent(Object target, string method, object argument = null) => calls.Add((target, method, argument));

        public void Invoke()
        {
            foreach (var (target, method, argument) in calls.ToArray())
            {
                MethodInfo m = target.GetType().GetMethod(method);
                m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { argument }, null);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Image image;
        public UnityEvent onClick = new UnityEvent();
        public bool IsInteractable() => interactable;
    }

    public class Dropdown : Behaviour
    {
        public int value;
        public UnityEvent onValueChanged = new UnityEvent();
    }

    /// <summary>Lays its RectTransform children out in rows of cellSize across a width of 600.</summary>
    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize = new Vector2(100, 100);

        internal void Layout()
        {
            int perRow = System.Math.Max(1, (int)(600 / cellSize.x)), i = 0;
            foreach (Transform child in transform)
                if (child is RectTransform)
                {
                    child.localPosition = new Vector3((i % perRow + 0.5f) * cellSize.x, -(i / perRow + 0.5f) * cellSize.y, 0);
                    i++;
                }
        }
    }
}
