// Stand-in for the framework's service messages: read and list requests with their responses.
using System.Collections.Generic;

namespace Telvovio.General.ApplicationInterface
{
    /// <summary>Objekt přenosu dat.</summary>
    public interface IGDto
    {
    }

    public class GServiceReadRequest<T>
    {
        public T Data { get; set; }
    }

    public class GServiceReadResponse<T>
    {
        public T Data { get; set; }
    }

    /// <summary>Žádost o seznam: filtry na sloupce výčtu TColumn.</summary>
    public class GServiceListRequest<TColumn>
    {
        public GFilter<TColumn>[] Filters { get; set; }

        public static explicit operator GServiceListRequest<TColumn>(GFilter<TColumn>[] filters)
        {
            return new GServiceListRequest<TColumn> { Filters = filters };
        }
    }

    public class GServiceListResponse<T>
    {
        public List<T> Data { get; set; }
    }
}
