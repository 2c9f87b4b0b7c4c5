namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Module.Runtime
{
    /// <summary>
    /// Contains string constants.
    /// </summary>
    public static class FunctionLinkRuntimeModuleConstants
    {
        /// <summary>
        /// Pre-Execute event
        /// </summary>
        public const string PreExecuteEvent = "FunctionLinkRuntimeWorkItem/PreExecuteEvent";
    }
}
