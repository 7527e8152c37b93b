using System;
using System.Web;

namespace Telravel.Mvc
{
	public static class RequestExtensions
	{
		public static string FullQualifiedAddress(this HttpRequestBase request, string relativeOrAbsolute)
		{
			Uri url = request.Url;

			string root = url.Scheme + "://" + url.Host + (url.IsDefaultPort ? "" : ":" + url.Port);

			Uri locationUri = new Uri(relativeOrAbsolute, UriKind.RelativeOrAbsolute);

			// Absolute inputs are returned unchanged; relative ones go through VirtualPathUtility,
			// so "~/x" gets the application path and "x" is taken from the request's path.
			if (locationUri.IsAbsoluteUri)
			{
				return relativeOrAbsolute;
			}
			else
			{
				return root + VirtualPathUtility.ToAbsolute(VirtualPathUtility.Combine(request.Path, relativeOrAbsolute));
			}
		}
	}
}
