using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Platform.FileStorage;
using Brimerel.MIP.Reader.Alpha.ApplicationServices;
using Brimerel.MIP.Reader.Alpha.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain;
using System;
using Xunit;

namespace Brimerel.MIP.Reader.Alpha.Tests;

public class ServiceTests
{
    [Fact]
    public void ExecuteRunsSessions()
    {
        StandInReader reader = new() { PlateTrayCode = 3 };
        Repository.Instance.TrayZHights[3] = 7.5m;
        Repository.Instance.StoredApplicationSettings.LeavePlateInAfterExecution = true;
        ExecutionService service = new(reader, null, null, null, null);
        Session session = new() { Protocol = new() { PlcMeasurement = true }, Instrument = new StandInReader() };
        // With no steps the PLC measurement steps cannot be added, so Execute throws an exception
        // of exactly type Exception.
        Assert.Equal("Could not add plc measurement steps", Assert.Throws<Exception>(() => service.Execute(session)).Message);
        session.Protocol.Steps.Add("A");
        Assert.Same(session.Instrument, ((InstrumentCapability)service.Execute(session).Capability).Instrument);
        // The 7.5 is the height stored for tray 3, the engine reader's code, while the session's
        // own reader has code 0.
        Assert.Equal("A, PLC measurement: True, 7.5, False, False", reader.LastRun);
        service.Execute(new() { Protocol = new() { Steps = { "A" } } });
        Assert.Equal("A: True, 7.5, False, False", reader.LastRun);
    }

    [Fact]
    public void SessionServiceEditsWithAlphaRules()
    {
        SessionService service = new(null, null, null);
        Session session = new() { Protocol = new(), Instrument = new StandInReader() };
        ReaderProtocolManager manager = (ReaderProtocolManager)service.GetProtocolManager(session.Protocol, service.GetProtocolRules(session));
        Assert.Same(session, ((ProtocolRules)manager.Rules).Session);
        Assert.IsType<DomainStepCreator>(manager.StepCreator);
        manager = (ReaderResultManager)service.GetResultManager(session.Protocol, service.GetResultRules(session));
        Assert.IsType<VarioResultRules>(manager.Rules);
        Assert.IsType<DomainStepCreator>(manager.StepCreator);
        Assert.Same(session.Instrument, ((InstrumentCapability)service.OpenLog(session).Capability).Instrument);
    }
}
