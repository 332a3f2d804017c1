/*
 * Hosts the shell window of a desktop application and wires it into the StructureMap container.
 * Initialize runs a fixed sequence: it installs global exception handlers, shows a splash screen,
 * builds the ShellView and ties its Shown, Closing and Closed events to the abstract hooks,
 * registers the view's menu, tool strip, status bar, side bars and tab strip as container
 * singletons, lets the derived class initialize, restores the saved window layout and fades the
 * splash out. The protected service properties resolve from the container on first read and cache
 * the result. ApplayLayoutState and SaveLayoutSate keep the layout in isolated storage under one
 * file name.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using StructureMap;
using StructureMap.Configuration.DSL;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Proxies;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using System.Drawing;

namespace Lorlatra.TfsSpotlight.Shell
{
    public abstract class ApplicationController : IApplicationController
    {

        #region Fields

        /// <summary>
        /// Each service field stays null until its matching protected property is first read, then
        /// holds the instance the container returned; none is ever reset.
        /// </summary>
        private IMenuService _menuService;
        private IMonitService _monitService;
        private IIsolatedStorageService _isolatedStorageService;
        private IUpdateService _updateService;

        private ISideBar _leftSideBar;
        private ISideBar _rightSideBar;

        #endregion

        #region Public Abstract Properties

        public abstract string ApplicationName { get; }
        public abstract Icon ApplicationIcon { get; }

        #endregion

        #region Protected Abstract Methods

        /// <summary>
        /// Called inside the container configuration, after the shell assembly scan and before the
        /// view's own parts are registered; the registry is only usable within that call.
        /// </summary>
        protected abstract void OnSettingDependencies(Registry registry);
        /// <summary>
        /// Runs after the tab strip presenter is initialized and before the saved layout is
        /// applied, while the splash screen is still showing.
        /// </summary>
        protected abstract void OnInitialization();
        /// <summary>
        /// Runs from the ShellView's Shown event, so only after Initialize has finished and the
        /// window is first displayed.
        /// </summary>
        protected abstract void OnRun();
        protected abstract void OnClosed();
        /// <summary>
        /// Returning true cancels the window's closing; returning false lets it close, and OnClosed
        /// runs afterwards.
        /// </summary>
        protected abstract bool OnClosing();

        #endregion

        #region Protected Properties

        /// <summary>
        /// Resolved on first read and cached in the field, so later reads return that same
        /// instance.
        /// </summary>
        protected IMenuService MenuService
        {
            [DebuggerStepThrough]
            get
            {
                if (_menuService == null)
                {
                    _menuService = ObjectFactory.GetInstance<IMenuService>();
                }

                return _menuService;
            }
        }

        protected IMonitService MonitService
        {
            [DebuggerStepThrough]
            get
            {
                if (_monitService == null)
                {
                    _monitService = ObjectFactory.GetInstance<IMonitService>();
                }

                return _monitService;
            }
        }

        protected IIsolatedStorageService IsolatedStorageService
        {
            [DebuggerStepThrough]
            get
            {
                if (_isolatedStorageService == null)
                {
                    _isolatedStorageService = ObjectFactory.GetInstance<IIsolatedStorageService>();
                }

                return _isolatedStorageService;
            }
        }

        protected IUpdateService UpdateService
        {
            [DebuggerStepThrough]
            get
            {
                if (_updateService == null)
                {
                    _updateService = ObjectFactory.GetInstance<IUpdateService>();
                }

                return _updateService;
            }
        }

        /// <summary>
        /// The named side bars are registered in SetUpDependencies, so this must not be read before
        /// Initialize has reached that step; the name looked up here must match the one given
        /// there.
        /// </summary>
        protected ISideBar LeftSideBar
        {
            [DebuggerStepThrough]
            get
            {
                if (_leftSideBar == null)
                {
                    _leftSideBar = ObjectFactory.GetNamedInstance<ISideBar>("Left");
                }

                return _leftSideBar;
            }
        }

        protected ISideBar RightSidebar
        {
            [DebuggerStepThrough]
            get
            {
                if (_rightSideBar == null)
                {
                    _rightSideBar = ObjectFactory.GetNamedInstance<ISideBar>("Right");
                }

                return _rightSideBar;
            }
        }

        #endregion

        #region Public Properties

        public ShellView ShellView { get; private set; }
        /// <summary>
        /// Passed to the splash presenter during Initialize, so it has to be set before Initialize
        /// is called to have any effect.
        /// </summary>
        public bool IsBeta {get; set;}

        #endregion

        #region Public Methods

        public void Initialize()
        {
            // Comes first because the exception mode can only be set before the first window is
            // created, and the splash view below is such a window.
            SetUpUnhandledExceptions();

            var splashScreenView = new SplashScreenView();
            var splashScreenPresenter = new SplashScreenPresenter(splashScreenView);

            splashScreenPresenter.Initialize(IsBeta);
            splashScreenPresenter.FadeIn();

            // The view has to exist before SetUpDependencies, which registers its controls as the
            // container's singletons.
            ShellView = new ShellView { Text = ApplicationName, Icon = ApplicationIcon };

            ShellView.Shown += (sender, e) => OnRun();
            // The hook's return value becomes Cancel, so a derived OnClosing that returns true
            // keeps the window open.
            ShellView.Closing += (sender, e) => e.Cancel = OnClosing();
            ShellView.Closed += (sender, e) => OnClosed();

            SetUpDependencies();

            // Resolved only after SetUpDependencies, the point from which the view's tab strip is
            // registered as ITabStrip.
            var tabStripPresenter = ObjectFactory.GetInstance<ITabStripPresenter>();
            tabStripPresenter.Initialize();

            OnInitialization();
            // Applied after OnInitialization, so the saved layout is put on top of whatever the
            // derived class set up.
            ApplayLayoutState();
            splashScreenPresenter.FadeOut();
        }

        private void ApplayLayoutState()
        {
            // Reads the state that SaveLayoutSate last wrote under the same file name and passes
            // whatever comes back to the view as is.
            var shellLayout = IsolatedStorageService.Load<ShellLayoutState>("ShellLayout.state");
            ShellView.ApplyLayoutState(shellLayout);
        }

        /// <summary>
        /// Stores the current layout for the next start. When the window is not Normal and an
        /// earlier state exists, the bounds are taken from that earlier state. For example,
        /// maximized now with an earlier state at (100,100) sized 800x600 saves Maximized with
        /// (100,100) and 800x600.
        /// </summary>
        public void SaveLayoutSate()
        {
            var shellLayout = ShellView.GetCurrentLayoutState();
            var oldShellLayout = IsolatedStorageService.Load<ShellLayoutState>("ShellLayout.state");

            if (oldShellLayout != null)
            {
                if (shellLayout.WindowState != FormWindowState.Normal)
                {
                    shellLayout.Location = oldShellLayout.Location;
                    shellLayout.Size = oldShellLayout.Size;
                }
            }
            else if (shellLayout.WindowState == FormWindowState.Minimized)
            {
                // Without earlier bounds the minimized ones are not kept; empty counts as unset.
                shellLayout.Location = Point.Empty;
                shellLayout.Size = Size.Empty;
            }

            // A minimized window is saved as Normal, so the next start does not restore it
            // minimized; this runs after the bounds checks above, which still see Minimized.
            if (shellLayout.WindowState == FormWindowState.Minimized)
            {
                shellLayout.WindowState = FormWindowState.Normal;
            }

            IsolatedStorageService.Save(shellLayout, "ShellLayout.state");
        }

        /// <summary>
        /// Closes as Exit does, which ends the process; the program is started again as it ends.
        /// </summary>
        public void RestartApplication()
        {
            // Attached before the close so the restart fires when the process exits. If OnClosing
            // cancels the close, the handler stays attached and the restart happens on a later
            // exit; each call adds one more handler.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Application.Restart();
            CloseApplication();
        }

        public void CloseApplication()
        {
            // Goes through the Closing event, so the derived OnClosing can still cancel it.
            ShellView.Close();
        }

        #endregion

        #region Private Methods

        private static void SetUpUnhandledExceptions()
        {
            // With Automatic, the application configuration decides whether UI-thread exceptions
            // reach ThreadException.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);

            var unhandledExceptionPresenter = new UnhandledExceptionPresenter(new UnhandledExceptionView());
            
            unhandledExceptionPresenter.Initialize();

            // ThreadException covers exceptions on the UI thread; UnhandledException covers other
            // threads, such as work queued through AsyncService.
            Application.ThreadException += unhandledExceptionPresenter.HandleThreadException;
            AppDomain.CurrentDomain.UnhandledException += unhandledExceptionPresenter.HandleUnhandledException;
        }

        private void SetUpDependencies()
        {
            // Runs only after ShellView exists, since every registration below reads one of its
            // controls.
            ObjectFactory.Configure(registry =>
            {
                // Scans the shell assembly for types to register before the derived class adds its
                // own registrations.
                registry.ScanAssemblies().IncludeAssembly("TfsSpotlight.Shell");
                OnSettingDependencies(registry);

                // Each view part becomes the single default for its interface, so every resolved
                // consumer works on the control that is actually on screen.
                registry.BuildInstancesOf<IKryptonManager>()
                    .TheDefaultIs(RegistryExpressions.Object<IKryptonManager>(ShellView.KryptonManager))
                    .AsSingletons();

                registry.BuildInstancesOf<IMenuStrip>()
                    .TheDefaultIs(RegistryExpressions.Object<IMenuStrip>(ShellView.MenuStrip))
                    .AsSingletons();

                registry.BuildInstancesOf<IMenuStrip>()
                    .TheDefaultIs(RegistryExpressions.Object<IMenuStrip>(ShellView.MenuStrip))
                    .AsSingletons();

                registry.BuildInstancesOf<IToolStrip>()
                    .TheDefaultIs(RegistryExpressions.Object<IToolStrip>(ShellView.ToolStrip))
                    .AsSingletons();

                registry.BuildInstancesOf<IStatusBar>()
                    .TheDefaultIs(RegistryExpressions.Object<IStatusBar>(ShellView.StatusBar))
                    .AsSingletons();

                registry.BuildInstancesOf<IKryptonHeader>()
                    .TheDefaultIs(RegistryExpressions.Object<IKryptonHeader>(ShellView.MonitBar))
                    .AsSingletons();

                registry.BuildInstancesOf<ISaveFileDialog>()
                    .TheDefaultIs(RegistryExpressions.Object<ISaveFileDialog>(ShellView.SaveFileDialog))
                    .AsSingletons();

                // Two ISideBar instances exist, so they are told apart by name; the LeftSideBar
                // and RightSidebar properties look them up by exactly these names.
                registry.AddInstanceOf<ISideBar>(ShellView.LeftSideBar).WithName("Left");
                registry.AddInstanceOf<ISideBar>(ShellView.RightSideBar).WithName("Right");

                // Registers this controller itself, which is how services such as UpdateService
                // receive it for restarting.
                registry.BuildInstancesOf<IApplicationController>()
                    .TheDefaultIs(RegistryExpressions.Object<IApplicationController>(this))
                    .AsSingletons();

                registry.BuildInstancesOf<ITabStrip>()
                    .TheDefaultIs(RegistryExpressions.Object<ITabStrip>(ShellView.TabStrip))
                    .AsSingletons();
            });
        }

        #endregion
    }
}
