/*
 * Sends exception and crash reports to a server over HTTP. On Awake it completes serverURL,
 * subscribes to Unity's log stream so every logged exception is posted, and posts up to three
 * pending crash reports before clearing them all. OnApplicationQuit removes the log subscription.
 * Each report is posted by the ProcessSendReport coroutine, started via Co.Start, which sends the
 * type, time and text as form fields and logs the outcome.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex 
{
    public class ErrorManager : Singleton<ErrorManager>
    {
        public static string serverURL;

        protected void Awake()
        {
            // serverURL must be set before Awake runs, since "report" is appended to whatever base
            // it already holds.
            serverURL += "report";
            LogMan.Logout(LogMan.Tag.Info, "ErrorManager.Awake() Server URL : " + serverURL);

            SetupExceptionHandling();
            ReportCrash();
        }

        protected override void OnApplicationQuit()
        {
            Application.logMessageReceived -= HandleException;
            base.OnApplicationQuit();
        }

        internal void SetupExceptionHandling()
        {
            Application.logMessageReceived += HandleException;
        }

        void HandleException(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Exception)
            {
                string reportText = "Condition : " + condition + "\nStack : " + stackTrace;
                Co.Start(ProcessSendReport("Exception", TimeMan.CurServerDat, reportText));
            }
        }

        internal void ReportCrash()
        {
            // count passes 3 on the fourth report, so at most three are sent, yet RemoveAll then
            // drops every report, including unsent ones.
            int count = 0;
            foreach (CrashReport cr in CrashReport.reports)
            {
                if (++count > 3)
                {
                    break;
                }
                Co.Start(ProcessSendReport("Crash", cr.time.ToUniversalTime(), cr.text));
            }
            CrashReport.RemoveAll();
        }

        public void SendReport(string reportType, string reportText)
        {
            Co.Start(ProcessSendReport(reportType, TimeMan.CurServerDat, reportText));
        }

		System.Collections.IEnumerator ProcessSendReport (string reportType, DateTime time, string reportText)
		{
            WWWForm form = null;
            WWW www = null;
            try
            {
                form = new WWWForm();
                form.AddField("Type", reportType);
                form.AddField("Time", time.ToString());
                form.AddField("Text", reportText);
                www = new WWW(serverURL, form);
            }
            catch(Exception)
            {
            }
			// Yielding the WWW suspends the coroutine until the request finishes; exceptions from
			// building or checking the request are swallowed.
			yield return www;
            try
            {
                if (!www.isDone)
                {
                    LogMan.Logout(LogMan.Tag.Info, "ErrorManager.ProcessSendReport() error : " + reportType);
                    yield break;
                }

                if (!string.IsNullOrEmpty(www.error))
                {
                    LogMan.Logout(LogMan.Tag.Info, "ErrorManager.ProcessSendReport() error(" + www.error + ") : " + reportType);
                    yield break;
                }

                LogMan.Logout(LogMan.Tag.Info, "ErrorManager.ProcessSendReport() success : " + reportType);
            }
            catch (Exception)
            { }
		}
	}
}
