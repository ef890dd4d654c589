/*
 * Three states, UNSEEN, CURRENT and SEEN, numbered 0 to 2 in declaration order.
 */
namespace WordADay.Models
{
    public enum StateEnum
    {
        UNSEEN,
        CURRENT,
        SEEN
    }
}
