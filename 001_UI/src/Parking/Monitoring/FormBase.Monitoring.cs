namespace UI
{
    public partial class FormBase
    {
        /// <summary>Plays a voice code (hex) on a lane's controller.</summary>
        protected void SendVioce(string voice, int lane)
        {
            var ch = Model.PubVal.Channels[lane];
            CR.SendVoice.VoiceLoad(null, ch.iCtrlID, ch.sIP, voice, 0, ch.iXieYi);
        }
    }
}
