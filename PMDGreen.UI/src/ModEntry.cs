/*
 * Button subclass that renders its child content inside a single "root" element, and reports
 * WantsDrag only while the Reorderable parameter is true.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Socotra;

namespace PMDGreen.UI
{
    public class ModEntry : Button
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence numbers 0 and 1 are constants so the renderer can match this element
            // and its content across renders.
            builder.OpenElement(0, "root", null);
            builder.AddContent<RenderFragment>(1, ChildContent);
            builder.CloseElement();
        }

        [Parameter]
        public bool Reorderable { get; set; }

        public override bool WantsDrag => Reorderable;
    }
}
