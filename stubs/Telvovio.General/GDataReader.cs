// Stand-in for the framework's data readers: one record of a list, looked up by key, and the generated-code markers.
using System;
using System.Data;
using System.Linq;
using Telvovio.General.ApplicationInterface;

namespace Telvovio.General.ApplicationClient
{
    /// <summary>Čtečka dat: čte seznam se svými filtry a drží jeden platný záznam.</summary>
    public abstract class GDataReader
    {
        protected bool m_bDataValid;

        protected GDataReader(GUserProcess userProcess)
        {
            UserProcess = userProcess;
        }

        public GUserProcess UserProcess { get; private set; }

        /// <summary>Čtečka drží platný záznam.</summary>
        public bool DataValid
        {
            get { return m_bDataValid; }
        }

        public abstract object GetDto();

        public abstract IGAppLogicDataRequest CreateRequest();

        public abstract IGAppLogicData ReadData(IGAppLogicDataRequest request);

        public abstract void SetValidDataFromKeys(string[] keys);

        public abstract object Verify(object o);

        /// <summary>Zahodí záznam.</summary>
        public void Clear()
        {
            InternalClear();
            m_bDataValid = false;
        }

        protected abstract void InternalClear();

        protected abstract DataTable ReadDbData();

        protected abstract void InternalSetData(IGDto dto);

        /// <summary>Převezme první záznam odpovědi; bez záznamu čtečku vyprázdní.</summary>
        protected bool SetValidData<T>(GServiceListResponse<T> response) where T : IGDto
        {
            T dto = response.Data == null ? default(T) : response.Data.FirstOrDefault();
            if (dto == null)
            {
                Clear();
                return false;
            }
            InternalSetData(dto);
            m_bDataValid = true;
            return true;
        }

        protected virtual void OnDbReadStart()
        {
        }

        protected virtual void OnDbReadEnd()
        {
        }

        /// <summary>Serverové rozhraní, DTO a výčet sloupců čtečky.</summary>
        [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
        public class DataSourceAttribute : Attribute
        {
            public DataSourceAttribute(Type reader, Type dto, Type columns)
            {
                Reader = reader;
                Dto = dto;
                Columns = columns;
            }

            public Type Reader { get; private set; }
            public Type Dto { get; private set; }
            public Type Columns { get; private set; }
        }

        /// <summary>Pole záznamu.</summary>
        [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
        public class FieldAttribute : Attribute
        {
            public FieldAttribute()
            {
            }

            public FieldAttribute(string name)
            {
                Name = name;
            }

            public string Name { get; private set; }
            public bool IsKey { get; set; }
        }

        /// <summary>Filtr seznamu na sloupec.</summary>
        [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
        public class FilterAttribute : Attribute
        {
            public FilterAttribute()
            {
            }

            public FilterAttribute(string filterColumn)
            {
                FilterColumn = filterColumn;
            }

            public string FilterColumn { get; set; }
            public object DefaultValue { get; set; }
        }
    }

    /// <summary>Značky kódu vytvořeného generátory.</summary>
    public static class GeneratedBy
    {
        public interface GALClientGenerator482
        {
        }
    }
}
