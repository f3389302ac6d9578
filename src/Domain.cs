using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.Alpha.Domain
{
    /// <summary>Creates Alpha steps.</summary>
    public class DomainStepCreator : IDomainStepCreator
    {
    }
    /// <summary>Checks a session before a run.</summary>
    public class PreExecutionChecker : IPreExecutionChecker
    {
    }
    /// <summary>Alpha protocol rules of a session.</summary>
    public class ProtocolRules(Session session) : IProtocolRules
    {
        public Session Session { get; } = session;
    }
    /// <summary>What an Alpha instrument can do.</summary>
    public class InstrumentCapability(IInstrument instrument) : IInstrumentCapability
    {
        public IInstrument Instrument { get; } = instrument;
    }
}
