namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control
{
    /// <summary>
    /// The function that a Function Link command runs.
    /// </summary>
    public class FunctionLinkControlCommandParameter
    {
        /// <summary>
        /// Gets or sets the function and its parameter, as type=callWindow;target=graphic;parameter=...
        /// </summary>
        public string FunctionAndParameter { get; set; }
    }
}
