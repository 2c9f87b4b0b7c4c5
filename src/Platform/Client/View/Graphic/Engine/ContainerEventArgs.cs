using System;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Engine
{
    /// <summary>
    /// Carries the root canvas of the graphic file that the graphic engine loaded.
    /// </summary>
    public class ContainerEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ContainerEventArgs class.
        /// </summary>
        /// <param name="rootCanvas">Root canvas of the graphic file.</param>
        public ContainerEventArgs(Canvas rootCanvas)
        {
            // Stored as given with no null check, so subscribers must check RootCanvas before use.
            this.RootCanvas = rootCanvas;
        }

        /// <summary>
        /// Gets the root canvas of the graphic file.
        /// </summary>
        public Canvas RootCanvas { get; private set; }
    }
}
