namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink
{
    /// <summary>
    /// When a function linked to the graphic file runs.
    /// </summary>
    public enum ExecuteTiming
    {
        /// <summary>
        /// When the graphic file is loaded.
        /// </summary>
        StartWindow,

        /// <summary>
        /// When the graphic file is about to unload.
        /// </summary>
        CloseWindow
    }
}
