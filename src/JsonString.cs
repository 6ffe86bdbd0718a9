namespace TALBETO
{
    /// <summary>
    /// The update service's answer: the newest version of the program.
    /// </summary>
    public class JsonString
    {
        public string version { get; set; }
    }
}
