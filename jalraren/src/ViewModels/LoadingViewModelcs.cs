namespace jalraren.ViewModels
{
    /// <summary>
    /// Busy flag of a page: Run is true between Start and Stop, and pages bind their loading
    /// overlay to it and ignore taps while it is set.
    /// </summary>
    public class LoadingViewModelcs : BaseViewModel
    {
        bool run;
        public bool Run
        {
            get { return run; }
            set { SetProperty(ref run, value); }
        }

        public void Start()
        {
            Run = true;
        }

        public void Stop()
        {
            Run = false;
        }
    }
}
