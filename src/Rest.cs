/*
 * Sends HTTP GET and POST requests carrying the program's user agent and, when the option is on,
 * the system proxy. GET addresses are composite format strings whose placeholders are filled with
 * URL-encoded arguments. The response comes back as a stream, decompressed according to its
 * Content-Encoding, as text, or as XML parsed by XmlUtils. The proxy option is read from the
 * registry again for each request.
 */
using System;
using System.Collections;
using System.Net;
using System.IO;
using System.IO.Compression;
using System.Web;
using System.Xml;
using Mobster.Utilities;

namespace Mobster
{
	public class Rest
	{
		public static readonly string UserAgent;

		static Rest()
		{
			// Gives a user agent of the form "Product/Version (OS version string; .NET CLR runtime
			// version)".
			UserAgent = AssemblyInfo.Product+"/"+AssemblyInfo.InformationalVersion + " ("+Environment.OSVersion.VersionString
				+"; .NET CLR "+Environment.Version+")";
		}

		public static void ConfigureWebClient(WebClient client)
		{
			// Gives WebClient users the same header and proxy choice that Request applies to
			// HttpWebRequest.
			client.Headers.Add(HttpRequestHeader.UserAgent, UserAgent);
			if( Options.Value.UseIEProxy )
				client.Proxy = WebRequest.GetSystemWebProxy();
		}

		public static string FormatURL(string url, params string[] args)
		{
			ArrayList list = new ArrayList();
			if( args != null && args.Length>0 )
			{
				foreach( string arg in args )
					list.Add(HttpUtility.UrlEncode(arg).Replace("+", "%20"));
			}
			// String.Format throws FormatException when the template has a placeholder index with
			// no matching argument.
			return String.Format(url, list.ToArray());
		}
		
		/// <summary>
		/// Keeps UrlEncode's "+" for spaces, so "a b" becomes "a+b".
		/// </summary>
		public static string FormatURLNormal(string url, params string[] args)
		{
			ArrayList list = new ArrayList();
			if( args != null )
			{
				foreach( string arg in args )
					list.Add( HttpUtility.UrlEncode(arg) );
			}
			return String.Format(url, list.ToArray());
		}

		public static XmlDocument Execute(string url, params string[] args)
		{
			Stream stream = GetStream(url, args);
			return XmlUtils.ReadStream(stream);
		}

		public static string Get(string url, params string[] args)
		{
			using( StreamReader reader = new StreamReader(GetStream(url, args)) )
				return reader.ReadToEnd();
		}

		public static Stream GetStream(string url, params string[] args)
		{
			// Arguments are always encoded here, so callers pass a raw template and raw values.
			// The caller owns the returned stream and must close it.
			HttpWebResponse resp = Request( FormatURL(url, args) );
			// The comparison ignores case; a null or unrecognised encoding falls through and
			// returns the raw stream.
			if( String.Compare(resp.ContentEncoding, "gzip", true) == 0 )
				return new GZipStream(resp.GetResponseStream(), CompressionMode.Decompress);
			else if( String.Compare(resp.ContentEncoding, "deflate", true) == 0 )
				return new DeflateStream(resp.GetResponseStream(), CompressionMode.Decompress);
			return resp.GetResponseStream();
		}
		
		public static HttpWebResponse Request(string uri)
		{
			Console.WriteLine("GET " + uri);
			HttpWebRequest webRequest = (HttpWebRequest) HttpWebRequest.Create(uri);
			if( Options.Value.UseIEProxy )
				webRequest.Proxy = WebRequest.GetSystemWebProxy();
			webRequest.Method = "GET";
			webRequest.UserAgent = Rest.UserAgent;
			
			// GetResponse throws WebException for error status codes, so callers get no stream in
			// that case.
			return (HttpWebResponse) webRequest.GetResponse();
		}		

		/// <summary>
		/// The address is used exactly as given, without formatting or encoding, and no content
		/// type is set.
		/// </summary>
		public static string Post(string uri, byte[] body)
		{
			Console.WriteLine("POST " + uri);
			HttpWebRequest webRequest = (HttpWebRequest) HttpWebRequest.Create(uri);
			if( Options.Value.UseIEProxy )
				webRequest.Proxy = WebRequest.GetSystemWebProxy();
			webRequest.Method = "POST";
			webRequest.UserAgent = Rest.UserAgent;
			
			Stream requestStream = webRequest.GetRequestStream();
			requestStream.Write(body, 0, body.Length);
			requestStream.Flush();
			// The body has to be fully written and the request stream closed before GetResponse
			// sends the request.
			requestStream.Close();		
			
			HttpWebResponse httpResponse = (HttpWebResponse) webRequest.GetResponse();
			Console.WriteLine("Status: "+httpResponse.StatusCode);
			
			using( StreamReader reader = new StreamReader(httpResponse.GetResponseStream()) )
				return reader.ReadToEnd();
		}
	}
}
