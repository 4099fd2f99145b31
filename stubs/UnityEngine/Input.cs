// Stand-in for the Unity engine: Input, the mouse button state left by the host's pointer
// (Engine.Down/Up/Click). Only button 0 exists.
namespace UnityEngine
{
    public static class Input
    {
        /// <summary>True while the host holds the pointer down.</summary>
        public static bool GetMouseButton(int button)
        {
            return button == 0 && Engine.MouseHeld;
        }

        /// <summary>True during the frame in which the host released the pointer (the next frame if released between frames).</summary>
        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && Engine.MouseUpFrame == Engine.FrameCount;
        }
    }
}
