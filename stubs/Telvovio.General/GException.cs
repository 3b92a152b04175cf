// Stand-in for the framework's exceptions and text resources: texts stay their numbers.
using System;
using System.Reflection;

namespace Telvovio.General
{
    /// <summary>Texty hledané podle čísla; náhrada vrací samotné číslo.</summary>
    public static class GResources
    {
        public static string GetResourceText(int id)
        {
            return id.ToString();
        }
    }

    public enum ExceptionCategory
    {
        PPEUserLogicFatal
    }

    /// <summary>Výjimka nesoucí číslo záznamu do logu a číslo zprávy.</summary>
    public class GException : Exception
    {
        public GException(int logId, int msgId, params object[] args)
            : this(logId, msgId, null, null, args) { }

        public GException(int msgId, Assembly resourceAssembly, params object[] args)
            : this(msgId, msgId, resourceAssembly, null, args) { }

        public GException(int logId, int msgId, Assembly resourceAssembly)
            : this(logId, msgId, resourceAssembly, null) { }

        public GException(int logId, int msgId, Assembly resourceAssembly, Exception innerException, params object[] args)
            : base(GResources.GetResourceText(msgId), innerException)
        {
            LogId = logId;
            MsgId = msgId;
            Args = args;
        }

        public GException(Enum msgId, Assembly resourceAssembly)
            : this(Convert.ToInt32(msgId), resourceAssembly) { }

        public GException(Enum logId, Enum msgId, Exception innerException)
            : this(Convert.ToInt32(logId), Convert.ToInt32(msgId), null, innerException) { }

        public int LogId { get; private set; }

        public int MsgId { get; private set; }

        public object[] Args { get; private set; }
    }

    public class GNonFatalException : GException
    {
        public GNonFatalException(int logId, int msgId, params object[] args)
            : base(logId, msgId, args) { }

        public ExceptionCategory Category { get; set; }
    }

    public class GArgumentException : GException
    {
        public GArgumentException(int logId, int msgId, string paramName)
            : base(logId, msgId, paramName) { }
    }

    public class GArgumentNullException : GException
    {
        public GArgumentNullException(int msgId, string paramName = null)
            : base(msgId, msgId, paramName) { }
    }
}
