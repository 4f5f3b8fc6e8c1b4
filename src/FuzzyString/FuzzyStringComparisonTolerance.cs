/*
 * Four tolerance levels, three fixed strengths plus Manual, valued 0 to 3.
 */
namespace FuzzyString
{
    public enum FuzzyStringComparisonTolerance
    {
        Strong,
        Normal,
        Weak,
        Manual
    }
}
