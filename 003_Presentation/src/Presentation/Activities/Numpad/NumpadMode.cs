/*
 * These values are sent as the int Mode argument and cast back, so each number must stay fixed.
 */
namespace Presentation.Activities.Numpad
{
    public enum NumpadMode
    {
        Money = 0,
        Quantity = 1,
        Percent = 3,
        Cash = 4,
        Points = 5
    }
}
