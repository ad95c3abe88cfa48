/*
 * Carries one code byte and prints it as "Code: n".
 */
namespace PayModule.Packages
{
    public class StartPayInData
    {
        public byte Code { get; set; }

        public override string ToString()
        {
            return $"Code: {Code}";
        }
    }
}
