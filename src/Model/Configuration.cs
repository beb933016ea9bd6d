using System;

namespace Obledor.Backup.Model
{
    /// <summary>
    /// The main window's view settings, kept across restarts.
    /// </summary>
    [Serializable]
    public class Configuration
    {
        private MainView myView;
        private bool myViewOtherComputers;

        public MainView View
        {
            get { return myView; }
            set { myView = value; }
        }

        public bool ViewOtherComputers
        {
            get { return myViewOtherComputers; }
            set { myViewOtherComputers = value; }
        }
    }
}
