/*
 * Writes a log message through IGWflLog, prefixed with a fixed-width caller label. The label joins
 * the passed object's ToString with the name of the calling method, which is found by walking the
 * stack.
 */
using System.Diagnostics;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    public class GWflLog: GAppLogicClient
    {
        private IGWflLog appLogic;

        public GWflLog(GUserProcess userProcess) : base(userProcess)
        {
            appLogic = (IGWflLog) this.UserProcess.CreateObject(typeof(IGWflLog));
        }

        public void Log(object objClass, string msg)
        {
            appLogic.Log(CallingString(objClass),msg);
        }

        private string CallingString(object  obj)
        {
            // The label always has 50 characters: a longer label keeps its last 50, and a shorter
            // one is left-padded with spaces. Example: a 10-character label gets 40 leading
            // spaces.
            const int classCallingPadding = 50;

            string padding;

            string classCalling = GetClassName(obj) + GetCallMethodName();

            if(classCalling.Length>classCallingPadding)
            {
                 padding = classCalling.Substring(classCalling.Length - classCallingPadding,classCallingPadding);
            }
            else
            {
                padding = new string(' ', classCallingPadding - classCalling.Length) + classCalling;
            }
            return padding;
        }

        private string GetClassName(object obj)
        {
            // A null object contributes nothing; otherwise its ToString is followed by one space.
            string className = "";
            if(obj!=null)
            {
                className = obj.ToString() + " ";
            }
            return className;
        }

        private string GetCallMethodName()
        {
            int stackFrameNumber = 0;

            // Skipping two frames passes over this method and CallingString; frames named Log are
            // then skipped too, so the reported caller is the first method outside the Log chain.
            StackTrace st=new StackTrace(2);
            string method = st.GetFrame(stackFrameNumber++).GetMethod().Name;

            while (method.Equals("Log"))
            {
                method = st.GetFrame(stackFrameNumber++).GetMethod().Name;
            }
            return method;
        }
    }
}
