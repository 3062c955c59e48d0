/*
 * Drives the grid page in headless Chromium against a real Kestrel server and checks its rows,
 * dropdown choice, adding, editing, cancelling and deleting. BrowserFixture starts the server and
 * browser once for the test class. xUnit builds a new test class instance per test, so the
 * constructor reloads the page for each test. It then waits for three filled rows, so every test
 * starts from the same three rows.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;

namespace GridTest.Tests
{
    public sealed class BrowserFixture : IDisposable
    {
        public readonly WebApplicationFactory<Program> Factory = new();
        public readonly ChromeDriver Driver;

        public BrowserFixture()
        {
            // Port 0 lets the OS choose a free port. This must come before StartServer so the
            // browser reaches a real socket instead of the in-memory host.
            Factory.UseKestrel(0);
            Factory.StartServer();
            var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
            options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-background-networking", "--window-size=1200,800");
            Driver = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), options);
        }

        public void Dispose()
        {
            // The browser is closed before the server it talks to is disposed.
            Driver.Quit();
            Factory.Dispose();
        }
    }

    public class KendoEditPageTests : IClassFixture<BrowserFixture>
    {
        private readonly ChromeDriver driver;
        private readonly WebDriverWait wait;

        public KendoEditPageTests(BrowserFixture browser)
        {
            driver = browser.Driver;
            // Once the server has started, BaseAddress carries the chosen port, so the URL points
            // at the running server.
            driver.Navigate().GoToUrl(new Uri(browser.Factory.ClientOptions.BaseAddress, "/Home/KendoEdit"));
            wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));
            // Redrawing the grid replaces row elements. Ignoring stale references lets each
            // condition retry until the ten-second timeout.
            wait.IgnoreExceptionTypes(typeof(StaleElementReferenceException));
            wait.Until(_ => Drawn(3));
        }

        private IReadOnlyList<IWebElement> RowElements() => driver.FindElements(By.CssSelector("#grid tbody tr"));

        private List<string> Rows() =>
            RowElements().Select(row => string.Join(" ", row.FindElements(By.TagName("td")).Take(3).Select(cell => cell.Text))).ToList();

        /// <summary>
        /// A row ending in a space has an empty third cell; for example "Joe 33 " appears before
        /// the display text fills in to "Joe 33 Alabama".
        /// </summary>
        private bool Drawn(int rowCount) => Rows().Count == rowCount && Rows().All(row => !row.EndsWith(' '));

        /// <summary>
        /// The relative XPath searches only inside the given row, and normalize-space ignores
        /// whitespace around the button text.
        /// </summary>
        private void Click(IWebElement row, string button) => row.FindElement(By.XPath($".//button[normalize-space()='{button}']")).Click();

        [Fact]
        public void Page_ShowsTheRowsWithTheirValuesDisplayText()
        {
            Assert.Equal(new[] { "Joe 33 Alabama", "Jose 36 Alaska", "Jack 29 Arizona" }, Rows());
        }

        [Fact]
        public void ChoosingAnItem_StoresItsValueInTheRow()
        {
            var joe = RowElements()[0];
            joe.FindElement(By.CssSelector(".k-dropdownlist")).Click();
            // Only a displayed list item is clicked. Until keeps retrying while FirstOrDefault
            // returns null.
            wait.Until(_ => driver.FindElements(By.XPath("//li[normalize-space()='Arizona']")).FirstOrDefault(item => item.Displayed)).Click();

            wait.Until(_ => Rows()[0] == "Joe 33 Arizona");
            // Checks that the data item itself now holds 3, the value StateData gives Arizona, not
            // just the cell text.
            Assert.Equal("3", driver.ExecuteScript("return $('#grid').data('kendoGrid').dataSource.at(0).value")?.ToString());
            // The old element reference is stale, which shows the row was redrawn.
            Assert.Throws<StaleElementReferenceException>(() => joe.Text);
        }

        [Fact]
        public void Add_KeepsTheNewRowAfterSave()
        {
            driver.FindElement(By.XPath("//button[normalize-space()='Add']")).Click();
            driver.FindElement(By.Id("name")).SendKeys("Jim");
            driver.FindElement(By.CssSelector("td[data-container-for=age] input")).SendKeys("40");
            // The new row is placed first, so index 0 is the row being edited.
            Click(RowElements()[0], "Save");

            wait.Until(_ => Drawn(4));
            Assert.StartsWith("Jim 40 ", Rows()[0]);
        }

        [Fact]
        public void Edit_SaveKeepsTheChangeAndCancelKeepsTheRow()
        {
            Click(RowElements()[1], "Edit");
            var name = driver.FindElement(By.Id("name"));
            name.Clear();
            name.SendKeys("Josh");
            Click(RowElements()[1], "Save");
            wait.Until(_ => Rows()[1] == "Josh 36 Alaska");
            // After saving, no row is left in edit mode.
            Assert.Empty(driver.FindElements(By.CssSelector(".k-grid-edit-row")));

            Click(RowElements()[2], "Edit");
            driver.FindElement(By.Id("name")).SendKeys("son");
            // Cancel drops the typed "son", so the row reads Jack again.
            Click(RowElements()[2], "Cancel");
            wait.Until(_ => driver.FindElements(By.CssSelector(".k-grid-edit-row")).Count == 0);
            Assert.Equal(3, Rows().Count);
            Assert.StartsWith("Jack 29", Rows()[2]);
        }

        [Fact]
        public void Delete_RemovesTheRowOnlyWhenConfirmed()
        {
            Click(RowElements()[1], "Delete");
            // Dismissing the confirm dialog leaves all three rows in place.
            driver.SwitchTo().Alert().Dismiss();
            Assert.Equal(3, Rows().Count);

            Click(RowElements()[1], "Delete");
            driver.SwitchTo().Alert().Accept();
            wait.Until(_ => Rows().Count == 2);
            Assert.Equal(new[] { "Joe 33 Alabama", "Jack 29 Arizona" }, Rows());
        }
    }
}
