namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// A width and height in millimetres.
    /// </summary>
    public class LantavoMillimeterSizePlain
    {
        public double Width { get; set; }

        public double Height { get; set; }
    }
}
