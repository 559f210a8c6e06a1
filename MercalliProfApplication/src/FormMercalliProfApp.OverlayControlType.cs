namespace MercalliProfApplication
{
    public partial class FormMercalliProfApp
    {
        /// <summary>
        /// The panel shown over the viewer: none; the open-media prompt of an empty bin; the prompt
        /// to analyse a clip never analysed; the prompt to analyse it again after a change.
        /// </summary>
        private enum OverlayControlType
        {
            None,
            NoMedia,
            AnalyzeRequiredFirst,
            NeedReAnalyze
        }
    }
}
