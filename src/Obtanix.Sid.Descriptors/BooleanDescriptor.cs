namespace Obtanix.Sid.Descriptors
{
    /// <summary>
    /// The data type of a parameter that is true or false.
    /// </summary>
    public class BooleanDescriptor
    {
    }
}
