/*
 * Supplies the reader session service with Alpha-specific protocol rules, step creator and
 * instrument capability, while the result rules come from the VarioskanFlash domain. The protocol
 * and result managers are each built around a new step creator and bound to the given protocol and
 * rules before being returned.
 */
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Alpha.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain;

namespace Brimerel.MIP.Reader.Alpha.ApplicationServices
{
    public class SessionService : Reader.ApplicationServices.SessionService
    {
        public SessionService(ILog log, IEventPublisher eventPublisher, IAuthorization authorization) 
            : base(log, eventPublisher, authorization)
        {
        }

        public override IStepManager GetProtocolManager(Protocol protocol, IProtocolRules rules)
        {
            ReaderProtocolManager protocolManager = new ReaderProtocolManager(new Alpha.Domain.DomainStepCreator());
            // The manager is bound before it is returned, so callers receive one already editing
            // this protocol under these rules.
            protocolManager.EditProtocol(protocol, rules);
            return protocolManager;            
        }

        public override IProtocolRules GetProtocolRules(Session session)
        {
            return new Alpha.Domain.ProtocolRules(session);
        }

        public override IResultRules GetResultRules(Session session)
        {
            // Result rules reuse the VarioskanFlash domain type rather than an Alpha one.
            return new VarioResultRules(session);
        }

        public override IResultManager GetResultManager(Protocol protocol, IResultRules rules)
        {           
            ReaderResultManager resultManager = new ReaderResultManager(new Alpha.Domain.DomainStepCreator());
            resultManager.EditProtocol(protocol, rules);
            return resultManager;
        }
        protected override void FillViewData(ExecutionLog log, Session session)
        {
            Alpha.Domain.InstrumentCapability instrumentCapability = new Alpha.Domain.InstrumentCapability(session.Instrument);
            log.FillViewData(session, instrumentCapability);
        }
    }
}
