// Stand-in for the Telerik.Web.Mvc grid library, which no registry serves here: only the members
// that src/ calls. It reads the grid's posted fields "aggregates" and "groupBy" (entries joined by '~').
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace Telerik.Web.Mvc
{
    public class GridActionAttribute : ActionFilterAttribute
    {
        public bool EnableCustomBinding { get; set; }

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var form = filterContext.HttpContext.Request.Form;
            var command = new GridCommand
            {
                Aggregates = Entries(form["aggregates"]),
                GroupDescriptors = Entries(form["groupBy"]).Select(e => new GroupDescriptor()).ToList()
            };
            foreach (var parameter in filterContext.ActionDescriptor.GetParameters())
            {
                if (parameter.ParameterType == typeof(GridCommand))
                {
                    filterContext.ActionParameters[parameter.ParameterName] = command;
                }
            }
        }

        private static IList<string> Entries(string field)
        {
            return (field ?? "").Split(new[] { '~' }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }

    public class GridCommand
    {
        public IList<string> Aggregates { get; set; }
        public IList<GroupDescriptor> GroupDescriptors { get; set; }
    }

    public class GroupDescriptor
    {
    }
}
