// Stand-in for Visual Studio's toolbox (IToolboxService): keeps the added items tab by tab;
// calls but AddToolboxItem(item, category) and RemoveToolboxItem(item) are not supported.
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Stubs
{
    public class Toolbox : RealProxy
    {
        private Dictionary<string, List<ToolboxItem>> tabs = new Dictionary<string, List<ToolboxItem>>();

        public Toolbox() : base(typeof(IToolboxService))
        {
        }

        // The items of one tab
        public List<ToolboxItem> GetTab(string category)
        {
            if (!tabs.ContainsKey(category))
            {
                tabs[category] = new List<ToolboxItem>();
            }
            return tabs[category];
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            if (call.MethodName == "AddToolboxItem" && call.ArgCount == 2)
            {
                GetTab((string)call.Args[1]).Add((ToolboxItem)call.Args[0]);
            }
            else if (call.MethodName == "RemoveToolboxItem" && call.ArgCount == 1)
            {
                // Mono's ToolboxItem.Equals is false for two items of one type
                string typeName = ((ToolboxItem)call.Args[0]).TypeName;
                foreach (List<ToolboxItem> items in tabs.Values)
                {
                    items.RemoveAll(delegate(ToolboxItem item) { return item.TypeName == typeName; });
                }
            }
            else
            {
                // Every other IToolboxService member throws here, where Visual Studio's toolbox
                // would carry it out.
                return new ReturnMessage(new NotSupportedException(call.MethodName), call);
            }
            return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
        }
    }
}
