/*
 * Enum with two members, ANGLAIS and FRANCAIS, numbered 0 and 1 by declaration order.
 */
namespace WordADay.Models
{
    public enum LangueEnum
    {
        ANGLAIS,
        FRANCAIS
    }
}
