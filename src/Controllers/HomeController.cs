/*
 * Serves a Telerik MVC grid that uses custom binding: _Select builds twenty in-memory products,
 * optionally sums their UnitPrice and, when the grid asks for grouping, wraps them in group
 * objects, returning JSON with the Data, Total and Aggregates fields the grid reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CustomBindingAggregates.Models;
using Telerik.Web.Mvc;

namespace CustomBindingAggregates.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        [GridAction(EnableCustomBinding = true)]
        public ActionResult _Select(GridCommand command)
        {
            IEnumerable<Product> products = GetProducts();
            // GetProducts yields twenty items, and they are counted before any grouping is
            // applied.
            var totalCount = products.Count();

            var aggregateResults = new Dictionary<string, object>();

            // Any requested aggregate yields only the UnitPrice sum; prices cycle 1, 2, 0, so the
            // sum is 7×1 + 7×2 + 6×0 = 21.
            if (command.Aggregates.Any())
            {
                aggregateResults["UnitPrice"] = new { Sum = products.Sum(p => p.UnitPrice) };
            }

            //Check whether grouping has been specified and needs to be explicitly appended to the response
            if (command.GroupDescriptors.Any())
            {
                return Json(new
                {
                    Data = AppendGrouping(products, command.GroupDescriptors),
                    Total = totalCount,
                    Aggregates = aggregateResults
                });
            }
            return Json(new
            {
                Data = products,
                Total = totalCount,
                Aggregates = aggregateResults
            });
        }

        /// <summary>
        /// Groups by UnitPrice, giving keys 1, 2 and 0 in first-seen order with 7, 7 and 6 items;
        /// each group carries the fields and per-group sum that the grid expects for a group
        /// without subgroups.
        /// </summary>
        private IEnumerable AppendGrouping(IEnumerable<Product> data, IList<GroupDescriptor> groups)
        {
            return data.GroupBy(p => p.UnitPrice)
                .Select(group => new
                {
                    Items = group.ToList(),
                    HasSubgroups = false,
                    Key = group.Key,
                    SubGroups = group.ToList(),
                    ItemCount = group.Count(),
                    Aggregates = new
                    {
                        UnitPrice = new
                        {
                            Sum = group.Sum(i => i.UnitPrice)
                        }
                    }
                });
        }

        private IEnumerable<Product> GetProducts()
        {
            // UnitPrice is i % 3, so only 0, 1 and 2 occur.
            return Enumerable.Range(1, 20).Select(i =>
                new Product
                {
                    ID = i,
                    Name = "Name" + i,
                    UnitPrice = (i % 3)
                });
        }
    }
}
