/*
 * Declares a view model with nothing beyond what BaseViewModel provides.
 */
using WordADay.Models;

namespace WordADay.ViewModels
{
    public class AddWordsViewModel : BaseViewModel
    {
        public AddWordsViewModel() {}
    }
}
