/*
 * Renders a static page with a Kendo grid of three fixed rows whose "value" column shows a
 * drop-down list in each row, with options read from /Home/fetchStates. ExecuteAsync writes the
 * markup and script as two literal chunks in order. The script creates one shared DataSource,
 * builds the grid, and in dataBound turns each row's template input into a DropDownList. Picking
 * an option writes it back to that row's data item through onDDLChange.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Home_KendoEdit), @"mvc.1.0.view", @"/Views/Home/KendoEdit.cshtml")]
namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    #line 1 "/Views/_ViewImports.cshtml"
    using GridTest;

    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 2 "/Views/_ViewImports.cshtml"
    using ProcessData;

    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 3 "/Views/_ViewImports.cshtml"
    using GridTest.Models;

    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 4 "/Views/_ViewImports.cshtml"
    using Kendo.Mvc.UI;

    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 5 "/Views/_ViewImports.cshtml"
    using Microsoft.Azure.Management.ContainerRegistry.Fluent.Models;

    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 6 "/Views/_ViewImports.cshtml"

    #line default
    #line hidden
    #nullable disable
    /// <summary>
    /// SHA1 hashes of the view sources this page is tied to, one for _ViewImports and one for
    /// KendoEdit.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ef0f87c21e0c1e2b92c7ccb89cede689350ad846", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"19013a248b4c8336188bafa4e79f4aed9d774052", @"/Views/Home/KendoEdit.cshtml")]
    public class Views_Home_KendoEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Nothing is awaited, so the task finishes as soon as both literals are written. The two
        /// chunks join into one script block, so their order must be kept.
        /// </summary>
        public override async Task ExecuteAsync()
        {
// The "value" column template returns only an empty input, and dataBound turns that input into a
// drop-down. Each row's drop-down uses the single ddlDataSource and starts at that row's value,
// for example 2 for Jose. The schema makes "name" the row id, so the edit and destroy commands
// identify rows by name.
WriteLiteral(@"
<div class=""row"">
    <div class=""col-md-12 mt-3"">
                <div id=""grid""></div>
                <br />
    </div>
</div>
<script>
    $(document).ready(function () {
        
    });

    var ddlDataSource = new kendo.data.DataSource({
            type: ""json"",
            transport: {
                read: ""/Home/fetchStates""
            }
    });

    $(""#grid"").kendoGrid({
        columns: [""name"", ""age"", {
            field: ""value"",
            template: columnTemplateFunction
        },
        { command: [""edit"", ""destroy""], title: ""&nbsp;"", width: ""200px"" },    
        ],
        editable: ""inline"",
        dataSource: { data: [{
                name: ""Joe"", age: 33, value: 1
            },
            {
                name: ""Jose"", age: 36, value: 2
            },
            {
                name: ""Jack"", age: 29, value: 3
            }
        ], schema: { model: { id: ""name"" } } },
        toolbar: [""create""],
        dataBound: function(e) {
            var grid = e.sender;
            var items = e.sender.items();
");
// dataBound runs after every bind of the grid, so the drop-downs are rebuilt whenever the rows are
// redrawn. In onDDLChange, the row is found from the widget's own element, and set() writes the
// choice through the observable model rather than a plain field.
WriteLiteral(@"
            items.each(function(e) {
                var dataItem = grid.dataItem(this);
                var ddt = $(this).find('.dropDownTemplate');

                ddt.kendoDropDownList({
                    value: dataItem.value,
                    dataSource: ddlDataSource,
                    dataTextField: ""displayValue"",
                    dataValueField: ""value"",
                    change: onDDLChange
                });
            });
        }
    });

    function columnTemplateFunction(dataItem) {
        return '<input class=""dropDownTemplate""/>'
    };

    function onDDLChange(e) {
    var element = e.sender.element;
    var row = element.closest(""tr"");
    var grid = $(""#grid"").data(""kendoGrid"");
    var dataItem = grid.dataItem(row);

    dataItem.set(""value"", e.sender.value());
    };
</script>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The framework assigns these properties before ExecuteAsync runs. The default!
        /// initializer only quiets nullable warnings until then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
