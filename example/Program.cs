/*
 * A command-line demo that takes a file path and a URL. It looks up the file's type from its
 * extension and wraps the opened file to print a formatted name, the content type and the byte
 * count. It then builds an in-process HTTP request from the URL, so the MVC binder fills an Order
 * from the query string. Finally it prints the bound values, any model-state errors, and a fully
 * qualified address.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Telravel.IO;
using Telravel.Mvc;

namespace Telravel.Example
{
    public enum Size { Small, Medium, Large }

    public class Order
    {
        public Size Size { get; set; }
        public int[] Ids { get; set; }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: example FILE URL");
                return 1;
            }

            FileType type = new RegistryFileTypeProvider().GetMimeType(Path.GetExtension(args[0]));
            using (var file = File.OpenRead(args[0]))
            {
                var container = new FileContainer(type, file);
                Console.WriteLine(container.FormatName(Path.GetFileNameWithoutExtension(args[0])));
                Console.WriteLine(container.ContentType);
                Console.WriteLine(container.GetBytes.Length + " bytes");
            }

            // Sets the application's virtual path to the root, so "~/orders" resolves under "/".
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            var uri = new Uri(args[1]);
            // The query goes in without its leading '?': "?Size=large&Ids=1,2" becomes
            // "Size=large&Ids=1,2".
            var request = new HttpRequest("", uri.GetLeftPart(UriPartial.Path), uri.Query.TrimStart('?'));
            HttpContext.Current = new HttpContext(request, new HttpResponse(TextWriter.Null));
            var requestContext = new RequestContext(new HttpContextWrapper(HttpContext.Current), new RouteData());

            var controllerContext = new ControllerContext { RequestContext = requestContext };
            // Order has no binder of its own, so GetBinder falls back to this default.
            ModelBinders.Binders.DefaultBinder = new ExtendedModelBinder();
            var bindingContext = new ModelBindingContext
            {
                ModelMetadata = ModelMetadataProviders.Current.GetMetadataForType(null, typeof(Order)),
                ValueProvider = new QueryStringValueProvider(controllerContext)
            };
            var order = (Order)ModelBinders.Binders.GetBinder(typeof(Order)).BindModel(controllerContext, bindingContext);
            Console.WriteLine("Size: " + order.Size);
            // Ids may be null, for example when the query has no Ids key, so an empty array stands
            // in for printing.
            Console.WriteLine("Ids: " + string.Join(",", order.Ids ?? new int[0]));
            foreach (var field in bindingContext.ModelState)
                foreach (var error in field.Value.Errors)
                    Console.WriteLine("error in " + field.Key + ": " + error.ErrorMessage);

            Console.WriteLine(new UrlHelper(requestContext).FullQualifiedAddress("~/orders"));
            return 0;
        }
    }
}
