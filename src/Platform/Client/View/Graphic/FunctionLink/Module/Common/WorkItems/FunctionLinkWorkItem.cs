using System.Linq;
using System.Windows.Controls;
using Microsoft.Practices.CompositeUI;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Module.Common.WorkItems
{
    /// <summary>
    /// Base of the primary workitems of the FunctionLink modules.
    /// </summary>
    public class FunctionLinkWorkItem : WorkItem
    {
        /// <summary>
        /// Gets the FunctionLink control of the graphic page.
        /// </summary>
        /// <param name="graphicPage">Graphic file.</param>
        /// <returns>The first FunctionLink control among the page's children, or null.</returns>
        protected FunctionLinkControl GetFunctionLinkControl(Panel graphicPage)
        {
            // Only direct children count. With several controls the first in child order wins, and
            // a page without one gives null.
            return graphicPage.Children.OfType<FunctionLinkControl>().FirstOrDefault();
        }

        /// <summary>
        /// Loads the FunctionLink Control.
        /// </summary>
        /// <param name="graphicPage">Graphic file.</param>
        /// <param name="control">The FunctionLink control to use</param>
        protected virtual void LoadFunctionLinkControl(Panel graphicPage, FunctionLinkControl control)
        {
            // The base only writes this trace line, and only where TRACE is defined; derived work
            // items override it.
            Logger.Instance.Trace("FunctionLinkWorkItem.LoadFunctionLinkControl(Panel, FunctionLinkControl)");
        }
    }
}
