/*
 * Nine regression model kinds, numbered 0 to 8 in the order they are declared.
 */
namespace RalteTec.Analysis.StatAnalysis
{
    public enum RegressType
    {
        Unitary = 0,
        Multi = 1,
        Phase = 2,
        Hyperbola = 3,
        Power = 4,
        Exponent = 5,
        Negative = 6,
        Logarithm = 7,
        Polynomial = 8
    }
}
