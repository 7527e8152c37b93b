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

			// Absolute inputs are returned unchanged; rooted ones go through VirtualPathUtility,
			// so "~/x" gets the application path, and others are taken from the request's address.
			if (locationUri.IsAbsoluteUri)
			{
				return relativeOrAbsolute;
			}
			else if (VirtualPathUtility.IsAppRelative(relativeOrAbsolute) || VirtualPathUtility.IsAbsolute(relativeOrAbsolute))
			{
				return root + VirtualPathUtility.ToAbsolute(relativeOrAbsolute);
			}
			else
			{
				return new Uri(url, relativeOrAbsolute).AbsoluteUri;
			}
		}
	}
}
