/*
 * xUnit tests for ExtendedModelBinder and FullQualifiedAddress. Bind turns alternating key and
 * value strings into a name-value collection and binds an Order from it, so each test can inspect
 * the model state it passes in. The tests cover case-insensitive enum names, comma-separated
 * arrays, invalid values left to default binding, and how each kind of path gains the request's
 * host and port.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Telravel.Mvc;
using Telravel.Shared;
using Xunit;

namespace Telravel.Tests
{
    public enum Size { Small, Large }

    public class Order
    {
        public Size Size { get; set; }
        public int[] Ids { get; set; }
        public string Note { get; set; }
    }

    public class MvcTests
    {
        /// <summary>
        /// Runs once, before any test, so "~" resolves under "/shop/".
        /// </summary>
        static MvcTests()
        {
            AppDomain.CurrentDomain.SetData(".appVPath", "/shop/");
        }

        /// <summary>
        /// form must have an even length, for example "Size", "LARGE" adds Size=LARGE.
        /// </summary>
        static Order Bind(ModelStateDictionary modelState, params string[] form)
        {
            var values = new NameValueCollection();
            for (int i = 0; i < form.Length; i += 2)
                values.Add(form[i], form[i + 1]);

            var bindingContext = new ModelBindingContext
            {
                ModelMetadata = ModelMetadataProviders.Current.GetMetadataForType(null, typeof(Order)),
                ModelState = modelState,
                ValueProvider = new NameValueCollectionValueProvider(values, CultureInfo.InvariantCulture)
            };
            return (Order)new ExtendedModelBinder().BindModel(new ControllerContext(), bindingContext);
        }

        [Fact]
        public void BinderConvertsEnumsAndArrays()
        {
            var modelState = new ModelStateDictionary();
            // "LARGE" matches Size.Large in any case, and "1,2,3" splits into three ints.
            var order = Bind(modelState, "Size", "LARGE", "Ids", "1,2,3", "Note", "soon");

            Assert.Equal(Size.Large, order.Size);
            Assert.Equal(new[] { 1, 2, 3 }, order.Ids);
            Assert.Equal("soon", order.Note);
            Assert.True(modelState.IsValid);
        }

        [Fact]
        public void BinderLeavesAValueThatDoesNotConvertToDefaultBinding()
        {
            var modelState = new ModelStateDictionary();
            Bind(modelState, "Size", "huge");

            // No Size is named "huge", so the field is expected to end up marked invalid.
            Assert.False(modelState.IsValidField("Size"));
            // A number converts as well as a name, since 0 maps to Size.Small.
            Assert.Equal(Size.Small, Conversion.AsValue(typeof(Size), "0"));
            // One unconvertible part, "x", makes the whole array null.
            Assert.Null(Conversion.AsValue(typeof(int[]), "1,x"));
        }

        [Fact]
        public void FullQualifiedAddressKeepsTheHostAndPort()
        {
            var request = new HttpRequest("", "http://host:8080/shop/page", "");
            var context = new HttpContextWrapper(new HttpContext(request, new HttpResponse(TextWriter.Null)));
            var url = new UrlHelper(new RequestContext(context, new RouteData()));

            Assert.Equal("https://other/x", url.FullQualifiedAddress("https://other/x"));
            // A rooted path ignores the "/shop/" application path, while "~/a" and the relative
            // "b" resolve under it.
            Assert.Equal("http://host:8080/a", url.FullQualifiedAddress("/a"));
            Assert.Equal("http://host:8080/shop/a", url.FullQualifiedAddress("~/a"));
            Assert.Equal("http://host:8080/shop/b", url.FullQualifiedAddress("b"));
        }
    }
}
