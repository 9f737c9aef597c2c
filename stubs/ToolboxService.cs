// Stand-in for System.Drawing.Design.ToolboxService.GetToolboxItems of the .NET Framework,
// which Mono leaves unimplemented: one toolbox item for each public component of the assembly.
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace System.Drawing.Design
{
    public static class ToolboxService
    {
        /// <summary>
        /// Unlike the .NET Framework, this ignores newCodeBase and ToolboxItemAttribute.
        /// </summary>
        public static ICollection GetToolboxItems(Assembly a, string newCodeBase)
        {
            ArrayList items = new ArrayList();
            foreach (Type type in a.GetExportedTypes())
            {
                if (!type.IsAbstract && typeof(IComponent).IsAssignableFrom(type))
                {
                    items.Add(new ToolboxItem(type));
                }
            }
            return items;
        }
    }
}
