/*
 * Singleton registry of open tab presenters. It opens and closes tabs, returns the active tab as
 * T, and filters tabs with a predicate. It reports the tab count and whether any tab is working,
 * and takes selection and removal notifications.
 */
using System;
using System.Collections.Generic;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Services.Interfaces
{
    [PluginFamily("TabsService", Scope = InstanceScope.Singleton)]
    public interface ITabsService
    {
        int TabsCount { get; }

        bool IsAnyOfTabsWorking { get; }

        void OpenTab(ITabPresenter presenter);

        void CloseTab(ITabPresenter presenter);

        T GetActiveTab<T>();

        void CloseAllTabs();

        void HandleSelectedTabHanged(ITabPresenter presenter);

        void HandleTabRemoved(ITabPresenter presenter);

        List<ITabPresenter> GetTabs(Func<ITabPresenter, bool> filter);
    }
}
