using System;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Lanrabex.Browser.BrowserModel.Scripting
{
	/// <summary>
	/// Settles a page promise made by hsv12Private.makePromise: runs the work and passes its result,
	/// or its error, to hsv12Private.handlePromiseCallback under the promise's key.
	/// </summary>
	public class PromiseFulfiller
	{
		readonly Func<string, Task<object>> invokeScriptAsync;

		public PromiseFulfiller(Func<string, Task<object>> invokeScriptAsync)
		{
			this.invokeScriptAsync = invokeScriptAsync;
		}

		/// <summary>
		/// Starts the work and returns at once. A serializer turns the result into JSON of its own,
		/// which the page decodes separately.
		/// </summary>
		public void Fulfill<T>(object promiseKey, Func<Task<T>> work, Func<object, string> serializeResult = null)
		{
			_ = FulfillAsync(promiseKey, work, serializeResult);
		}

		internal async Task FulfillAsync<T>(object promiseKey, Func<Task<T>> work, Func<object, string> serializeResult = null)
		{
			object result = null;
			string error = null;
			try
			{
				T value = await work();
				result = serializeResult == null ? value : ToBase64(serializeResult(value));
			}
			catch (Exception ex)
			{
				error = ex.Message;
			}

			string json = JsonConvert.SerializeObject(new { key = promiseKey?.ToString(), result, resultDoubleEncoded = serializeResult != null && error == null, error });
			await invokeScriptAsync("hsv12Private.handlePromiseCallback('" + ToBase64(json) + "');");
		}

		static string ToBase64(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty));
	}
}
