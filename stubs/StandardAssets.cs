// Stand-in for Unity Standard Assets: cross-platform input with on-screen buttons, the third-person
// character's user control and the follow camera.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly HashSet<string> pressed = new HashSet<string>();

        /// <summary>True in the frame in which an on-screen button pressed it.</summary>
        public static bool GetButtonDown(string name) => pressed.Contains(name);

        public static void SetButtonDown(string name) => pressed.Add(name);

        public static void SetButtonUp(string name) => pressed.Remove(name);

        internal static void ReleaseAll() => pressed.Clear();
    }

    /// <summary>An on-screen button that feeds CrossPlatformInputManager.</summary>
    public class ButtonHandler : MonoBehaviour
    {
        public string Name;

        public void SetUpState() => CrossPlatformInputManager.SetButtonUp(Name);
    }
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
    /// <summary>Marks the character that a person steers.</summary>
    public class ThirdPersonUserControl : MonoBehaviour { }
}

namespace UnityStandardAssets.Utility
{
    /// <summary>The follow camera's settings; it draws nothing here.</summary>
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
        public float distance, height, rotationDamping, heightDamping;
    }
}
