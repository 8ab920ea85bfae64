// Stand-in for the outside library Metacraft.Vatsim.Network: only the enums the program uses, with the members it uses.
namespace Metacraft.Vatsim.Network
{
    public enum ClientQueryType
    {
        IsValidATC,
        Capabilities,
        COM1Freq,
        RealName,
        Server,
        ATIS,
        PublicIP,
        INF,
        FlightPlan,
        IPC,
        RequestRelief,
        CancelRequestRelief,
        RequestHelp,
        CancelRequestHelp,
        WhoHas,
        InitiateTrack,
        AcceptHandoff,
        DropTrack,
        SetFinalAltitude,
        SetTempAltitude,
        SetBeaconCode,
        SetScratchpad,
        SetVoiceType,
        Unknown,
    }

    public enum FlightRules
    {
        IFR,
        VFR,
        DVFR,
        SVFR,
    }

    /// <summary>
    /// The connect dialog lists these in order and the main window casts the chosen index back,
    /// so the values run from 0 without gaps.
    /// </summary>
    public enum NetworkRating
    {
        OBS,
        S1,
        S2,
        S3,
        C1,
        C2,
        C3,
        I1,
        I2,
        I3,
        SUP,
        ADM,
    }

    public enum NetworkFacility
    {
        TWR = 4,
    }
}
