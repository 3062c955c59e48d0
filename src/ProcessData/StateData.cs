/*
 * Builds a fixed list of three items with values 1 to 3 and names as display text; each call
 * returns a new list.
 */
using GridTest.Models;

namespace ProcessData
{
    public class StateData
    {
        public List<StateItem> GetStates()
        {
            return new List<StateItem>
            {
                new StateItem { Value = 1, DisplayValue = "Alabama" },
                new StateItem { Value = 2, DisplayValue = "Alaska" },
                new StateItem { Value = 3, DisplayValue = "Arizona" },
            };
        }
    }
}
