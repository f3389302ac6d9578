/*
 * Adapts the platform execution service to the Alpha reader by overriding its hooks. Preparation
 * adds PLC measurement steps to qualifying protocols using the Alpha step creator. Execution reads
 * the stored application settings and the tray Z height for the engine's current instrument, then
 * passes the session to the engine. The pre-execution checker and the execution log's view data
 * also come from Alpha-specific types.
 */
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Platform.FileStorage;
using Brimerel.MIP.Reader.Alpha.Domain;
using Brimerel.MIP.Reader.Domain;
using System;

namespace Brimerel.MIP.Reader.Alpha.ApplicationServices
{
    public class ExecutionService : Platform.ApplicationServices.ExecutionService
    {
        public ExecutionService(IExecutionEngine engine, ILog log, IEventPublisher eventPublisher, IAuthorization authorization, ApplicationInformation appInfo) 
            : base(engine, log, eventPublisher, authorization, appInfo)
        {
        }
        protected override void ExecutePreparationFunction(Session session)
        {
            // Protocols that are not PLC measurements are left unchanged here.
            if (session.Protocol.IsPlcMeasurement())
            {
                IDomainStepCreator domainStepCreator = GetDomainStepCreator();
                bool success = session.Protocol.AddPlcMeasurementSteps(domainStepCreator);
                // Step insertion reports failure only through its return value, so it is turned
                // into an exception here rather than letting preparation finish silently.
                if (!success)
                {
                    throw new Exception("Could not add plc measurement steps");
                }
               
            }
        }
        protected override void ExecuteFunction(Session session)
        {
            bool opticalResponseCompensation = Repository.Instance.StoredApplicationSettings.OpticalResponseCompensation;
            bool leavePlateInAfterExecution = Repository.Instance.StoredApplicationSettings.LeavePlateInAfterExecution;
            bool checkPlateBeforeExecution = Repository.Instance.StoredApplicationSettings.CheckPlateBeforeExecution;
            IInstrument actualInstrument = Engine.GetActualInstrument();
            // The Z height is looked up by the plate tray code of the instrument returned by the
            // engine, not by the session's own instrument.
            decimal zHighPosition = Repository.Instance.GetTrayZHight((int)actualInstrument.PlateTrayCode);
            Engine.ExecuteSession(session, leavePlateInAfterExecution, zHighPosition, opticalResponseCompensation, checkPlateBeforeExecution);
        }
        protected override void InitializePreExecutionChecker()
        {
            PreExecutionChecker = new PreExecutionChecker();
        }       
        protected override IDomainStepCreator GetDomainStepCreator()
        {
            return new Alpha.Domain.DomainStepCreator();
        }
        protected override void FillViewData(ExecutionLog log, Session session)
        {
            InstrumentCapability instrumentCapability = new InstrumentCapability(session.Instrument);
            log.FillViewData(session, instrumentCapability);
        }
    }
}
