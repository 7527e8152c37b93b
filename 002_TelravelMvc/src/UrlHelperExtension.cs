/*
 * Builds a fully qualified address from a UrlHelper by handing it to the current request's
 * FullQualifiedAddress.
 */
using System.Web;
using System.Web.Mvc;

namespace Telravel.Mvc
{
	public static class UrlHelperExtension
	{
		public static string FullQualifiedAddress(this UrlHelper urlHelper, string relativeOrAbsolute)
		{
			return urlHelper.RequestContext.HttpContext.Request.FullQualifiedAddress(relativeOrAbsolute);
		}
	}
}
