using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Platform.FileStorage;
using Brimerel.MIP.Reader.Alpha.ApplicationServices;
using Brimerel.MIP.Reader.Domain;
using System;

namespace Brimerel.MIP.Reader.Alpha.Example;

/// <summary>Does the platform's part on a stand-in reader.</summary>
public static class Program
{
    public static void Main()
    {
        StandInReader reader = new() { PlateTrayCode = 2 };
        Repository.Instance.TrayZHights[2] = 12.5m;
        Repository.Instance.StoredApplicationSettings.CheckPlateBeforeExecution = true;
        ExecutionService execution = new(reader, null, null, null, null);
        SessionService editing = new(null, null, null);
        Session session = new() { Instrument = reader };
        // The last protocol asks for a PLC measurement but has no steps, so Execute throws and its
        // message is printed.
        foreach (Protocol protocol in new Protocol[] { new() { Steps = { "A" } }, new() { PlcMeasurement = true, Steps = { "A" } }, new() { PlcMeasurement = true } })
        {
            session.Protocol = protocol;
            try
            {
                Console.WriteLine(execution.Execute(session).Capability + " ran " + reader.LastRun);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        // The object array makes foreach cast each manager to ReaderProtocolManager, which the
        // result manager derives from.
        foreach (ReaderProtocolManager manager in new object[] { editing.GetProtocolManager(session.Protocol, editing.GetProtocolRules(session)), editing.GetResultManager(session.Protocol, editing.GetResultRules(session)) })
        {
            Console.WriteLine(manager.Rules + " " + manager.StepCreator);
        }
        Console.WriteLine(editing.OpenLog(session).Capability);
    }
}
