// The host's helpers for building scene objects as the editor would: a named object under a parent,
// with components whose fields the builder sets.
using System;
using UnityEngine;

namespace Player
{
    public static class Build
    {
        /// <summary>
        /// The parent is set with worldPositionStays false, so a child's local position starts at
        /// zero under its parent. Deactivation comes after parenting, and a false active flag also
        /// hides every child added later.
        /// </summary>
        public static GameObject Go(string name, GameObject parent = null, bool active = true)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            if (!active) go.SetActive(false);
            return go;
        }

        public static T Add<T>(this GameObject go, Action<T> set = null) where T : Component
        {
            // The setter runs right after AddComponent and before the component is returned, so
            // each wired field is already set when the builder moves on to the next line.
            var c = go.AddComponent<T>();
            set?.Invoke(c);
            return c;
        }

        public static GameObject Child(this GameObject parent, string name, bool active = true) => Go(name, parent, active);

        /// <summary>
        /// Label and Sprite return the GameObject and not the component, so callers that need the
        /// UILabel itself call GetComponent. An omitted text or sprite name becomes the empty
        /// string.
        /// </summary>
        public static GameObject Label(this GameObject parent, string name, string text = "") { var g = Go(name, parent); g.Add<UILabel>(l => l.text = text); return g; }
        public static GameObject Sprite(this GameObject parent, string name, string sprite = "") { var g = Go(name, parent); g.Add<UISprite>(s => s.spriteName = sprite); return g; }

        /// <summary>A tappable NGUI button with its collider.</summary>
        public static GameObject Button(this GameObject parent, string name)
        {
            var g = Go(name, parent);
            // The collider is added before UIButton so that the button has something for taps to
            // hit.
            g.Add<BoxCollider>();
            g.Add<UIButton>();
            return g;
        }

        public static GameObject Wire(this GameObject button, MonoBehaviour target, string method)
        {
            // The method is named by a string and bound to target through an EventDelegate. This
            // needs an object that already has a UIButton, such as one made by Button.
            button.GetComponent<UIButton>().onClick.Add(new EventDelegate(target, method));
            return button;
        }

        /// <summary>The camera that Camera.main finds.</summary>
        public static GameObject MainCamera()
        {
            var cam = Go("Main Camera");
            // The tag "MainCamera" is what Camera.main searches for.
            cam.tag = "MainCamera";
            cam.Add<Camera>();
            return cam;
        }

        /// <summary>
        /// Clip and Anim only carry a name and a length, and both lengths default to one second.
        /// Anim wraps a single clip with the same name as its controller.
        /// </summary>
        public static AudioClip Clip(string name, float length = 1f) => new AudioClip { name = name, length = length };

        public static RuntimeAnimatorController Anim(string name, float length = 1f) =>
            new RuntimeAnimatorController { name = name, clips = new[] { new AnimationClip { name = name, length = length } } };
    }
}
