/*
 * Product record that the grid's rows and price sums read.
 */
namespace CustomBindingAggregates.Models
{
    public class Product
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public decimal UnitPrice { get; set; }
    }
}
