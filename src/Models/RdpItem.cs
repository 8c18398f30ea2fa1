namespace MKRRDCModels.Models
{
    /// <summary>
    /// One desktop offered by the external RDP source, as its JSON list gives it.
    /// </summary>
    public class RdpItem
    {
        public string Name { get; set; }
        public string Icon { get; set; }
        public string RdpContent { get; set; }
    }

    /// <summary>
    /// The external RDP source's reply to an icon request: the .ico file in Base64.
    /// </summary>
    public class RdpIcon
    {
        public string Base64Icon { get; set; }
    }
}
