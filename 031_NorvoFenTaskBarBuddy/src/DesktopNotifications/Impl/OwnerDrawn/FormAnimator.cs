namespace NorvoFen.TaskBarBuddy.DesktopNotifications.Impl.OwnerDrawn {
    /// <summary>
    /// How a notification window appears and disappears (method, direction, duration in milliseconds).
    /// </summary>
    public sealed class FormAnimator {
        public enum AnimationMethod {
            Roll,
            Center,
            Slide,
            Fade,
        }

        public enum AnimationDirection {
            Right,
            Left,
            Down,
            Up,
        }

        public AnimationMethod Method { get; set; }
        public AnimationDirection Direction { get; set; }
        public int Duration { get; set; }
    }
}
