// A plain stand-in for the platform and the reader device, not the platform.
#pragma warning disable CS9113
using Brimerel.MIP.Platform.Domain;
using System.Collections.Generic;

namespace Brimerel.MIP.Platform.Domain
{
public interface ILog { }
public interface IEventPublisher { }
public interface IAuthorization { }
public interface IDomainStepCreator { }
public interface IPreExecutionChecker { }
public interface IInstrumentCapability { }
public interface IStepManager { }
public interface IResultManager { }
public interface IProtocolRules { }
public interface IResultRules { }
public interface IInstrument { int PlateTrayCode { get; } }
public interface IExecutionEngine
{
    IInstrument GetActualInstrument();
    void ExecuteSession(Session session, bool leavePlateIn, decimal zHighPosition, bool opticalResponseCompensation, bool checkPlate);
}
public class ApplicationInformation { }
public class Session { public Protocol Protocol; public IInstrument Instrument; }
public class Protocol { public bool PlcMeasurement; public List<string> Steps = new(); }
public class ExecutionLog
{
    public IInstrumentCapability Capability;
    public void FillViewData(Session session, IInstrumentCapability capability) => Capability = capability;
}
public class StandInReader : IExecutionEngine, IInstrument
{
    public int PlateTrayCode { get; set; }
    public string LastRun;
    public IInstrument GetActualInstrument() => this;
    public void ExecuteSession(Session session, bool leavePlateIn, decimal zHighPosition, bool opticalResponseCompensation, bool checkPlate)
        => LastRun = $"{string.Join(", ", session.Protocol.Steps)}: {leavePlateIn}, {zHighPosition}, {opticalResponseCompensation}, {checkPlate}";
}
}

namespace Brimerel.MIP.Platform.FileStorage
{
public class ApplicationSettings { public bool OpticalResponseCompensation, LeavePlateInAfterExecution, CheckPlateBeforeExecution; }
public class Repository
{
    public static Repository Instance = new();
    public ApplicationSettings StoredApplicationSettings = new();
    public Dictionary<int, decimal> TrayZHights = new();
    public decimal GetTrayZHight(int plateTrayCode) => TrayZHights[plateTrayCode];
}
}

namespace Brimerel.MIP.Platform.ApplicationServices
{
public abstract class ExecutionService(IExecutionEngine engine, ILog log, IEventPublisher eventPublisher, IAuthorization authorization, ApplicationInformation appInfo)
{
    protected IExecutionEngine Engine = engine;
    protected IPreExecutionChecker PreExecutionChecker;
    protected abstract void InitializePreExecutionChecker();
    protected abstract void ExecutePreparationFunction(Session session);
    protected abstract void ExecuteFunction(Session session);
    protected abstract IDomainStepCreator GetDomainStepCreator();
    protected abstract void FillViewData(ExecutionLog log, Session session);
    public ExecutionLog Execute(Session session)
    {
        InitializePreExecutionChecker();
        ExecutePreparationFunction(session);
        ExecuteFunction(session);
        ExecutionLog log = new();
        FillViewData(log, session);
        return log;
    }
}
}

namespace Brimerel.MIP.Reader.Domain
{
public static class ProtocolExtensions
{
    public static bool IsPlcMeasurement(this Protocol protocol) => protocol.PlcMeasurement;
    public static bool AddPlcMeasurementSteps(this Protocol protocol, IDomainStepCreator stepCreator)
    {
        bool hasSteps = protocol.Steps.Count > 0;
        if (hasSteps) protocol.Steps.Add("PLC measurement");
        return hasSteps;
    }
}
public class ReaderProtocolManager(IDomainStepCreator stepCreator) : IStepManager
{
    public IDomainStepCreator StepCreator = stepCreator;
    public Protocol Protocol;
    public object Rules;
    public void EditProtocol(Protocol protocol, object rules) => (Protocol, Rules) = (protocol, rules);
}
public class ReaderResultManager(IDomainStepCreator stepCreator) : ReaderProtocolManager(stepCreator), IResultManager { }
}

namespace Brimerel.MIP.Reader.ApplicationServices
{
public abstract class SessionService(ILog log, IEventPublisher eventPublisher, IAuthorization authorization)
{
    public abstract IStepManager GetProtocolManager(Protocol protocol, IProtocolRules rules);
    public abstract IProtocolRules GetProtocolRules(Session session);
    public abstract IResultRules GetResultRules(Session session);
    public abstract IResultManager GetResultManager(Protocol protocol, IResultRules rules);
    protected abstract void FillViewData(ExecutionLog log, Session session);
    public ExecutionLog OpenLog(Session session)
    {
        ExecutionLog log = new();
        FillViewData(log, session);
        return log;
    }
}
}

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
public class VarioResultRules(Session session) : IResultRules;
}
