/*
 * Empty subclass of BaseModel, carrying only its SetProperty and PropertyChanged.
 */
using WordADay.Models;

namespace WordADay.ViewModels
{
    public class BaseViewModel : BaseModel
    {
    }
}
