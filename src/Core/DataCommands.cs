/*
 * Sets up nine routed UI commands once, in the static constructor, and hands out the same
 * instances through read-only static properties, so every window that binds to one of them shares
 * a single command object. A command does nothing alone: it only runs where some element along the
 * route has a command binding for it. Commands given a key gesture can also be raised from the
 * keyboard, while the others are raised only by elements whose Command points at them.
 */
namespace MagicScreenshotWPF.Core
{
    #region using

    using System.Windows.Input;

    #endregion

    /// <summary>
    /// The data commands.
    /// </summary>
    public class DataCommands
    {
        #region static fields & constants

        /// <summary>
        /// The screenshot.
        /// </summary>
        private static RoutedUICommand screenshot;

        /// <summary>
        /// The fragment.
        /// </summary>
        private static RoutedUICommand fragment;

        /// <summary>
        /// The settings.
        /// </summary>
        private static RoutedUICommand settings;

        /// <summary>
        /// The donate.
        /// </summary>
        private static RoutedUICommand donate;

        /// <summary>
        /// The history.
        /// </summary>
        private static RoutedUICommand history;

        /// <summary>
        /// The upload.
        /// </summary>
        private static RoutedUICommand upload;

        /// <summary>
        /// The save button.
        /// </summary>
        private static RoutedUICommand saveButton;

        /// <summary>
        /// The publish button.
        /// </summary>
        private static RoutedUICommand publishButton;

        /// <summary>
        /// The copy button.
        /// </summary>
        private static RoutedUICommand copyButton;

        /// <summary>
        /// Initializes static members of the DataCommands class.
        /// </summary>
        static DataCommands()
        {
            //// Предоставляем возможность назначить горячие клавиши
            var inputs = new InputGestureCollection();
            // Text and name are both the same literal, and the owner type ties the command to this
            // class; with no gesture it is reached only through a Command reference, not from the
            // keyboard.
            screenshot = new RoutedUICommand("Screenshot", "Screenshot", typeof(DataCommands), inputs);

            var inputs2 = new InputGestureCollection();
            fragment = new RoutedUICommand("Fragment", "Fragment", typeof(DataCommands), inputs2);

            var inputs3 = new InputGestureCollection();
            // Ctrl+S is also the gesture of SaveButton below, so with both commands bound along
            // the same route the key press goes to whichever binding the routing reaches and finds
            // first.
            inputs3.Add(new KeyGesture(Key.S, ModifierKeys.Control, "Ctrl+S"));
            settings = new RoutedUICommand("Settings", "Settings", typeof(DataCommands), inputs3);

            var inputs4 = new InputGestureCollection();
            // The third KeyGesture argument is the display string, which menu items show as the
            // shortcut text for the command.
            inputs4.Add(new KeyGesture(Key.D, ModifierKeys.Control, "Ctrl+D"));
            donate = new RoutedUICommand("Donate", "Donate", typeof(DataCommands), inputs4);

            var inputs5 = new InputGestureCollection();
            inputs5.Add(new KeyGesture(Key.H, ModifierKeys.Control, "Ctrl+H"));
            history = new RoutedUICommand("History", "History", typeof(DataCommands), inputs5);

            var inputs6 = new InputGestureCollection();
            // No key is attached here either, so Upload, like Screenshot and Fragment, depends
            // entirely on element bindings.
            upload = new RoutedUICommand("Upload", "Upload", typeof(DataCommands), inputs6);

            var inputs7 = new InputGestureCollection();
            // Same Ctrl+S as Settings; keep both in mind before changing either gesture.
            inputs7.Add(new KeyGesture(Key.S, ModifierKeys.Control, "Ctrl+S"));
            saveButton = new RoutedUICommand("SaveButton", "SaveButton", typeof(DataCommands), inputs7);

            var inputs8 = new InputGestureCollection();
            inputs8.Add(new KeyGesture(Key.P, ModifierKeys.Control, "Ctrl+P"));
            publishButton = new RoutedUICommand("PublishButton", "PublishButton", typeof(DataCommands), inputs8);

            var inputs9 = new InputGestureCollection();
            // Ctrl+C is also the standard copy key, so a focused text control that handles copy
            // itself can consume the press before this command sees it.
            inputs9.Add(new KeyGesture(Key.C, ModifierKeys.Control, "Ctrl+C"));
            copyButton = new RoutedUICommand("CopyButton", "CopyButton", typeof(DataCommands), inputs9);
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets Screenshot.
        /// </summary>
        public static RoutedUICommand Screenshot
        {
            // The static constructor has run before any static member is read, so this never
            // returns null.
            get
            {
                return screenshot;
            }
        }

        /// <summary>
        /// Gets Fragment.
        /// </summary>
        public static RoutedUICommand Fragment
        {
            get
            {
                return fragment;
            }
        }

        /// <summary>
        /// Gets Settings.
        /// </summary>
        public static RoutedUICommand Settings
        {
            get
            {
                return settings;
            }
        }

        /// <summary>
        /// Gets Donate.
        /// </summary>
        public static RoutedUICommand Donate
        {
            get
            {
                return donate;
            }
        }

        /// <summary>
        /// Gets History.
        /// </summary>
        public static RoutedUICommand History
        {
            get
            {
                return history;
            }
        }

        /// <summary>
        /// Gets Upload.
        /// </summary>
        public static RoutedUICommand Upload
        {
            get
            {
                return upload;
            }
        }

        /// <summary>
        /// Gets SaveButton.
        /// </summary>
        public static RoutedUICommand SaveButton
        {
            get
            {
                return saveButton;
            }
        }

        /// <summary>
        /// Gets PublishButton.
        /// </summary>
        public static RoutedUICommand PublishButton
        {
            get
            {
                return publishButton;
            }
        }

        /// <summary>
        /// Gets CopyButton.
        /// </summary>
        public static RoutedUICommand CopyButton
        {
            get
            {
                return copyButton;
            }
        }

        #endregion
    }
}
