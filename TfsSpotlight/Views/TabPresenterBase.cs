using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;

namespace Lorlatra.TfsSpotlight.Views
{
    /// <summary>
    /// Common part of every tab presenter: its view, the worker guarding its background work and
    /// the commands it enables while its tab is active.
    /// </summary>
    [Author("Jan Kowalski")]
    public abstract class TabPresenterBase<TView> : ITabPresenter
    {
        protected TabPresenterBase(TView view, IWorker worker, IMenuService menuService, ILogger logger)
        {
            View = view;
            Worker = worker;
            MenuService = menuService;
            Logger = logger;
        }

        #region Protected properties

        protected TView View { get; private set; }

        protected IWorker Worker { get; private set; }

        protected IMenuService MenuService { get; private set; }

        protected ILogger Logger { get; private set; }

        protected bool IsActive { get; private set; }

        #endregion

        #region ITabPresenter

        public virtual Control Control
        {
            get { return View as Control; }
        }

        public bool IsWorking
        {
            get { return Worker.IsWorking; }
        }

        public ITabStripItem Tab { get; set; }

        public abstract bool IsDirty { get; }

        public abstract string GetCaption();

        public abstract void HandleLoad();

        public abstract void HandleSave();

        public abstract void HandleClose();

        public abstract bool IsEqualTo(ITabPresenter presenter);

        public virtual void HandleRefresh()
        {
            HandleLoad();
        }

        public virtual void HandleActivation()
        {
            IsActive = true;
            InvalidateHandledCommands();
        }

        public virtual void HandleDeactivation()
        {
            IsActive = false;
            MenuService.DisableCommands(this);
        }

        public void WaitTillTheEndOfTheWork()
        {
            Worker.WaitTillEnd();
        }

        public virtual void HandleLock()
        {
            if (Tab != null) Tab.Locked = true;
        }

        public virtual void HandleUnLock()
        {
            if (Tab != null) Tab.Locked = false;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// The commands of a tab are enabled only while it is the active tab and not working.
        /// </summary>
        protected bool DefaultCommandActivator()
        {
            return IsActive && !Worker.IsWorking;
        }

        /// <summary>
        /// Re-evaluates the activators this presenter registered; an inactive tab leaves them to
        /// the active one.
        /// </summary>
        public virtual void InvalidateHandledCommands()
        {
            if (IsActive)
            {
                MenuService.InvalidateCommands(this);
            }
        }

        protected void RefreshTabCaption()
        {
            if (Tab != null) Tab.RefreshCaption();
        }

        #endregion
    }
}
