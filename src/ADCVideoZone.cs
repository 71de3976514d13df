/// <summary>
/// Pairs a zone identifier string with a zone type, and the constructor sets both as public fields.
/// </summary>
public enum ADCVideoZoneType
{
    None = 0,
    Interstitial = 1,
    V4VC = 2
}

public class ADCVideoZone
{
    public ADCVideoZoneType zoneType;
    public string zoneId = string.Empty;

    public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType) 
    {
        zoneId = newZoneId;
        zoneType = newVideoZoneType;
    }
}
