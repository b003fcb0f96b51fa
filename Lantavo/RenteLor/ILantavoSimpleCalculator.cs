namespace De.Lantavo.RenteLor
{
    /// <summary>
    /// A function of one value, such as a gamma curve over 0..1.
    /// </summary>
    internal interface ILantavoSimpleCalculator
    {
        double Calculate(double value);
    }
}
