// The Unity player's part: runs frames and carries out typed commands (wait, click, double, type,
// aim, show) on the objects of the running scene.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Player
{
    public static class Host
    {
        /// <summary>
        /// One frame lasts 1/30 s, about 0.033 s.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        /// <summary>Starts the game: data, profile folder, scenes, then the first scene.</summary>
        public static void Boot(string profile, string scene = "0-Start")
        {
            // The profile folder becomes persistentDataPath and is created if missing. Scenes are
            // registered before any scene is loaded.
            Application.persistentDataPath = profile;
            System.IO.Directory.CreateDirectory(profile);
            Scenes.Register();
            // Started on another scene: first what "0-Start" keeps, the tables and profile that its loop loads,
            // and the level that the menu preselects.
            if (scene != "0-Start") { Scenes.Kept(); FindSisterManager.Instance.Init(); FindSisterManager.Instance.levelindex = 1; }
            Engine.LoadScene(scene);
        }

        /// <summary>Finds an active object by its full path, or by the end of its path.</summary>
        public static GameObject Find(string path)
        {
            // The active objects are collected again on every call, so objects shown or hidden
            // since the last command are taken into account.
            var all = AllActive();
            var hash = path.LastIndexOf('#');
            // A trailing "#n" picks the n-th object whose path equals, or ends with "/" plus, the
            // part before '#'. For example "Btn1#2" gives the second match. A '#' at index 0, or
            // one followed by something that is not a number, leaves the whole text to be matched
            // as it is. Skip ignores counts below 1, so "#0" gives the first match.
            if (hash > 0 && int.TryParse(path.Substring(hash + 1), out var n))
                return all.Where(g => PathOf(g) == path.Substring(0, hash) || PathOf(g).EndsWith("/" + path.Substring(0, hash))).Skip(n - 1).FirstOrDefault();
            // An exact full path is preferred to a suffix match. The suffix has to start at a '/',
            // so "Btn" does not match "MyBtn".
            return all.FirstOrDefault(g => PathOf(g) == path) ?? all.FirstOrDefault(g => PathOf(g).EndsWith("/" + path));
        }

        static GameObject[] AllActive() =>
            UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.activeInHierarchy).ToArray();

        public static string PathOf(GameObject g)
        {
            var s = g.name;
            // Walks up to the root, putting each parent's name in front, e.g. "UI
            // Root/GameUI/Timer".
            for (var t = g.transform.parent; t != null; t = t.parent) s = t.name + "/" + s;
            return s;
        }

        /// <summary>Carries out one command line; the answer is returned (show, errors).</summary>
        public static string Execute(string line)
        {
            // At most three parts are taken, so everything after the second word stays whole in
            // parts[2], spaces included. That is how "type" keeps its text. Runs of separators
            // give no empty parts.
            var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return "";
            switch (parts[0])
            {
                case "wait":
                    // The invariant culture makes "0.5" parse on any system locale. Negative and
                    // missing times return the usage text.
                    if (parts.Length < 2 || !float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var s) || s < 0)
                        return "usage: wait SECONDS";
                    Engine.Run(s);
                    return "";
                case "click":
                case "double":
                    {
                        if (parts.Length < 2) return "usage: " + parts[0] + " PATH";
                        // The path is parts[1] and parts[2] joined with one space, so a path that
                        // contains a space still works here.
                        var go = Find(string.Join(" ", parts.Skip(1)));
                        if (go == null) return "no active object " + string.Join(" ", parts.Skip(1));
                        // A double tap goes only through UICamera.DoubleTap. No pointer handlers
                        // are called.
                        if (parts[0] == "double") return UICamera.DoubleTap(go) ? "" : "not tappable";
                        // A single click first calls every IPointerClickHandler on the object,
                        // then the tap. The answer depends on the tap alone, so "not tappable" can
                        // come back after handlers have already run.
                        foreach (var h in go.GetComponents<IPointerClickHandler>()) h.OnPointerClick(new PointerEventData());
                        return UICamera.Tap(go) ? "" : "not tappable";
                    }
                case "type":
                    {
                        if (parts.Length < 2) return "usage: type PATH TEXT";
                        // Here the path is parts[1] alone and the rest is the text. With no text,
                        // the input is cleared to "".
                        var go = Find(parts[1]);
                        var input = go?.GetComponent<UIInput>();
                        if (input == null) return "no input " + parts[1];
                        input.value = parts.Length > 2 ? parts[2] : "";
                        return "";
                    }
                case "aim":
                    {
                        if (parts.Length < 2) return "usage: aim PATH";
                        var go = Find(string.Join(" ", parts.Skip(1)));
                        if (go == null) return "no active object " + string.Join(" ", parts.Skip(1));
                        return Aim(go) ? "" : "no main camera";
                    }
                case "show":
                    return Show();
                default:
                    // Any unknown command word gets this list of commands.
                    return "commands: wait S | click PATH | double PATH | type PATH TEXT | aim PATH | show";
            }
        }

        /// <summary>Turns the main camera towards the object (the phone pointed at it).</summary>
        public static bool Aim(GameObject go)
        {
            if (Camera.main == null) return false;
            // Only the camera's rotation changes, and its position stays where it is.
            Camera.main.transform.LookAt(go.transform.position);
            return true;
        }

        /// <summary>Each active object's path with what it shows.</summary>
        public static string Show()
        {
            var sb = new StringBuilder();
            foreach (var g in AllActive())
            {
                // Components that Describe turns into null add nothing. An object with nothing to
                // describe is still listed by its path.
                var what = string.Join(" ", g.GetComponents<Component>().Select(Describe).Where(d => d != null));
                sb.Append(PathOf(g)).Append(what.Length > 0 ? "  " + what : "").Append('\n');
            }
            return sb.ToString().TrimEnd('\n');
        }

        static string Describe(Component c)
        {
            switch (c)
            {
                // Hidden labels, and sprites that are hidden or have an empty name, are left out.
                case UILabel l: return l.enabled ? "\"" + l.text + "\"" : null;
                case UISprite s: return s.enabled && s.spriteName != "" ? "[" + s.spriteName + "]" : null;
                case UIInput i: return "input:\"" + i.value + "\"";
                case UIProgressBar p: return "value:" + p.value.ToString("0.00", CultureInfo.InvariantCulture);
                case UIToggle t: return "toggle:" + (t.value ? "on" : "off");
                case UIButton b: return b.isEnabled ? "(button)" : "(button off)";
                // A renderer is shown only when it is enabled and its material has a main texture.
                case Renderer r: return r.enabled && r.material.mainTexture != null ? "<" + r.material.mainTexture.name + ">" : null;
                case UnityEngine.UI.Text t: return "\"" + t.text + "\"";
                case UnityEngine.UI.Slider s: return "value:" + s.value.ToString("0.00", CultureInfo.InvariantCulture);
                case UnityEngine.UI.Toggle t: return "toggle:" + (t.isOn ? "on" : "off");
                default: return null;
            }
        }
    }
}
