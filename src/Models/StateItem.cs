/*
 * Pairs a numeric value with its display text for JSON output.
 */
namespace GridTest.Models
{
    public class StateItem
    {
        public int Value { get; set; }
        public string DisplayValue { get; set; } = "";
    }
}
