/*
 * Resolves instances from the StructureMap container on the main form's thread. When a call comes
 * from another thread, it is reissued through Invoke on the form's first control, and the result
 * is returned to the caller. Controls built by a resolved type are therefore created on the UI
 * thread.
 */
namespace Lorlatra.TfsSpotlight.Core.Services
{
    using System;
    using System.Windows.Forms;

    using StructureMap;

    using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;

    using Lorlatra.Common;

    /// <summary>
    /// metoda zapewnia dla obiektów typu form dostêp do fabryki dzia³aj¹cej w w¹tku formy.
    /// </summary>
    [Author("Jane Doe")]
    [Pluggable("ObjectFactory")]
    public class ObjectFactory : IObjectFactory
    {
        private readonly Form _mainForm;

        public ObjectFactory(Form mainForm)
        {
            _mainForm = mainForm;
        }

        public T GetInstance<T>()
        {
            // Controls[0] is the marshalling target, so the form needs at least one child control
            // before this is called.
            if (_mainForm.Controls[0].InvokeRequired)
            {
                return (T)_mainForm.Controls[0].Invoke(new Func<T>(GetInstance<T>));
            }
               
            return StructureMap.ObjectFactory.GetInstance<T>();
        }

        public T GetNamedInstance<T>(string name)
        {
            if (_mainForm.Controls[0].InvokeRequired)
            {

                return (T)_mainForm.Controls[0].Invoke(new Func<T>(() => GetNamedInstance<T>(name)));
            }

            return StructureMap.ObjectFactory.GetNamedInstance<T>(name);
        }
    }
}
