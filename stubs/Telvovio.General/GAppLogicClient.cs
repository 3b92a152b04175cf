// Stand-in for the framework's base of client logic classes.
using System;

namespace Telvovio.General.ApplicationClient
{
    /// <summary>Základ klientských tříd aplikační logiky.</summary>
    public abstract class GAppLogicClient
    {
        protected GAppLogicClient(GUserProcess userProcess)
        {
            UserProcess = userProcess;
        }

        public GUserProcess UserProcess { get; private set; }

        protected GConfiguration Configuration
        {
            get { return UserProcess.Configuration; }
        }

        /// <summary>Kopie hodnoty, null zůstává null.</summary>
        protected static T Clone<T>(T value) where T : class, ICloneable
        {
            return value == null ? null : (T)value.Clone();
        }

        /// <summary>Zkopíruje hodnotu do držené instance.</summary>
        protected static void CopyGValue<T>(GDbType<T> target, GDbType<T> source)
        {
            target.CopyFrom(source);
        }

        protected static GFilter<T>[] JoinFilters<T>(GFilter<T>[] filters, params GFilter<T>[] additional)
        {
            return GFilter<T>.JoinFilters(filters, additional);
        }

        protected GEkoParams EkoParams
        {
            get { return UserProcess.EkoParams; }
        }

        /// <summary>Text hledaný podle čísla.</summary>
        protected string GetResourceText(int id)
        {
            return GResources.GetResourceText(id);
        }

        /// <summary>Filtr čtečky; null nahradí prázdným filtrem.</summary>
        public static GBaseFilter<T> CheckNullFilter<T>(GBaseFilter<T> filter) where T : IGDbType
        {
            return filter ?? new GBaseFilter<T>();
        }
    }
}
