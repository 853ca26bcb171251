// Stand-in for the DotNetNuke host: messages between the modules of one page. The host connects
// every IModuleCommunicator's event to every IModuleListener on the page.
using System;

namespace DotNetNuke.Entities.Modules.Communications
{
    public delegate void ModuleCommunicationEventHandler(object sender, ModuleCommunicationEventArgs e);

    public class ModuleCommunicationEventArgs : EventArgs
    {
        public string Sender { get; set; }
        public string Text { get; set; }
        public object Value { get; set; }
        public string Target { get; set; }
    }

    public interface IModuleCommunicator
    {
        event ModuleCommunicationEventHandler ModuleCommunication;
    }

    public interface IModuleListener
    {
        void OnModuleCommunication(object s, ModuleCommunicationEventArgs e);
    }
}
