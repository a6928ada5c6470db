namespace WindowSwitcher
{
    /// <summary>
    /// The zone without an App that stands for the desktop; a left click minimises every window.
    /// </summary>
    public class DesktopZone : Zone
    {
        public DesktopZone(SwitchingForm form)
            : base(form, null)
        {
        }

        protected override string Title
        {
            get { return "Desktop"; }
        }

        protected override void OnBackgroundClick()
        {
            SwitchingForm.SetMinimiseAll();
            Form.HideMe();
        }
    }
}
