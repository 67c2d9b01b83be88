using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;

namespace BELTARIA.Agent.Console.Utility
{
	/// <summary>
	///     Result utility class
	/// </summary>
	public class ResultUtility
	{
		/// <summary>
		///     View the task result as HTML report
		/// </summary>
		/// <param name="entity">result entity</param>
		public static void ViewHTMLReport(ResultEntity entity)
		{
			LogManager.Logger.Info("Open file :" + GetResultFileName(entity));

			// The cached report name is derived from the result's XML file name, so
			// "Daily_<stamp>.xml" maps to "Daily_<stamp>.html".
			var htmlFilePath = (BELTARIA.Agent.Common.Utilities.Utility.ResultsFolder + GetResultFileName(entity)).Replace(".xml", ".html");

			// An HTML file already on disk is opened as it is; the service is called only when no
			// local copy exists.
			if (!File.Exists(htmlFilePath))
			{
				// On failure the download step has already logged and shown the error, so this just
				// stops.
				if (!DownloadHTMLReport(entity, htmlFilePath))
				{
					return;
				}
			}

			ViewFile(htmlFilePath);
		}

		/// <summary>
		/// view html report 
		/// </summary>
		/// <param name="fileName"></param>
		public static void ViewHTMLReport(string fileName)
		{
			string htmlContent = null;
			IResultServiceChannel resultServiceClient = AgentConsoleController.Instance.ResultService;
			try
			{
				htmlContent = resultServiceClient.GetResultFileContent(fileName).ToString();

			}
			catch (System.ServiceModel.FaultException<RSPFault> ex1)
			{

				UIExceptionHandler.HandleRSPServiceFaultException(ex1);

			}
			catch (Exception ex2)
			{

				UIExceptionHandler.HandleUIException(ex2);
			}
			finally
			{
				// The channel is closed on every path, including after a fault.
				if (resultServiceClient != null)
				{
					resultServiceClient.Close();
				}
			}

			// The name is based on the current time, so each call writes a new ".htm" file and
			// never reuses an earlier one.
			var htmlFilePath = BELTARIA.Agent.Common.Utilities.Utility.ResultsFolder+"results-" + DateUtility.ToCompactString(DateTime.Now) + ".htm";
			
			if (!SaveHTMLReport(htmlFilePath, htmlContent))
			{
				return;
			}

			ViewFile(htmlFilePath);
		}

		private static void ViewFile(string fileName)
		{
			try
			{
				// Starting a document path opens it in the program associated with its extension.
				Process.Start(fileName);
			}
			catch (Exception ex)
			{
				// A failure to open the file is only logged and not shown to the user.
				LogManager.Logger.Warning("Open the file failed, file name: " + fileName, ex);

			}
		}

		/// <summary>
		///     View the task result as HTML report
		/// </summary>
		/// <param name="results">ObservableCollection result entry</param>
		public static void ViewHTMLReport(ObservableCollection<ResultEntity> results)
		{
			string htmlContent = null;
			using (IResultServiceChannel resultServiceClient = AgentConsoleController.Instance.ResultService)
			{
				try
				{
					htmlContent = resultServiceClient.GetMultipleResultsHtml(results).ToString();
				}
				catch (System.ServiceModel.FaultException<RSPFault>)
				{
				}
				catch (Exception ex)
				{
					LogManager.Logger.Error(ex);
				}
			}


			// When the fetch fails or returns empty content, nothing is saved or opened.
			if (!string.IsNullOrEmpty(htmlContent))
			{
				var htmlFilePath = BELTARIA.Agent.Common.Utilities.Utility.ResultsFolder + "results-" + DateUtility.ToCompactString(DateTime.Now) + ".htm";

				if (!SaveHTMLReport(htmlFilePath, htmlContent))
				{
					return;
				}

				ViewFile(htmlFilePath);
			}
		}

		/// <summary>
		///     Download HTML report from agent service
		/// </summary>
		/// <param name="result">result entry</param>
		/// <param name="htmlFilePath">The downloaded file path.</param>
		private static bool DownloadHTMLReport(ResultEntity result, string htmlFilePath)
		{
			LogManager.Logger.Info("Download HTML result report file from agent service");

			string htmlContent = null;
			IResultServiceChannel resultService = AgentConsoleController.Instance.ResultService;
			try
			{
				htmlContent = resultService.GetResultByPath(result).ToString();
			}
			catch (System.ServiceModel.FaultException<RSPFault> ex1)
			{
				UIExceptionHandler.HandleRSPServiceFaultException(ex1);
			}
			catch (Exception ex2)
			{
				UIExceptionHandler.HandleUIException(ex2);
			}
			finally
			{
				if (resultService != null)
				{
					resultService.Close();
				}
			}

			return SaveHTMLReport(htmlFilePath, htmlContent);
		}

		/// <summary>
		///     Save HTML report content to file
		/// </summary>
		/// <param name="htmlFilePath">The file path of saved html file</param>
		/// <param name="htmlContent">The html content</param>
		private static bool SaveHTMLReport(string htmlFilePath, string htmlContent)
		{
			// No content (its fetch failed) writes no file.
			if (htmlContent == null)
			{
				return false;
			}

			LogManager.Logger.Info("Save the task result into local file");

			try
			{
				// Passing false overwrites any existing file rather than appending to it.
				using (StreamWriter sw = new StreamWriter(htmlFilePath, false, System.Text.Encoding.UTF8))
				{
					sw.Write(htmlContent);
				}
			}
			catch (Exception ex)
			{
				LogManager.Logger.Warning("Save result file failed", ex);

				BELTARIAMessageBox.ShowError(
					GeneralResources.Result_Error_FailedGenLocal);
				return false;
			}

			return true;
		}

		/// <summary>
		///     Get the file name of result XML file
		/// </summary>
		/// <param name="result">result entity</param>
		/// <returns>The file name of result XML file</returns>
		private static string GetResultFileName(ResultEntity result)
		{
			// The same trimmed name and create time always give the same file name, which lets
			// ViewHTMLReport reuse an earlier download.
			var invalidPathChars = System.IO.Path.GetInvalidPathChars();
			var fileName = string.Format(
				"{0}_{1}",
				result.name.Trim(),
				DateUtility.ToHighPrecisionString(result.createTime));

			for (int i = 0; i < invalidPathChars.Length; i++)
			{
				// Each invalid path character becomes '%', so "a|b" becomes "a%b".
				fileName = fileName.Replace(invalidPathChars[i], '%');
			}

			return string.Format("{0}.xml", fileName);
		}

		/// <summary>
		///     Show result by result id
		/// </summary>
		/// <param name="resultID">result id</param>
		public static void ShowResultByID(int resultID)
		{
			IResultServiceChannel resultService = null;
			try
			{
				resultService = AgentConsoleController.Instance.ResultService;
				// This channel stays open until the report has been fetched and opened.
				ViewHTMLReport(resultService.GetResultByID(resultID));
			}
			catch (System.ServiceModel.FaultException<RSPFault> ex1)
			{
				UIExceptionHandler.HandleRSPServiceFaultException(ex1);
			}
			catch (Exception ex2)
			{
				UIExceptionHandler.HandleUIException(ex2);
			}
			finally
			{
				if (resultService != null)
				{
					resultService.Close();
				}
			}
		}
	}
}
