/*
 * Exercises the SollaVan facade in a single ordered test. It checks the failures before
 * composition and composes against a local licence server. It then checks the query the tracker
 * sends, that a matching info file prevents a second request, and the argument checks made while
 * tracking.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using AbCommons.Helper;
using AbCommons.Models;
using AbLanguage;
using AbLog;
using Xunit;

namespace SollaVan.Tests
{
    public class SollaVanFacadeTests
    {
        /// <summary>
        /// The facade composes once a process, so its jobs are tried here in the order they hold.
        /// </summary>
        [Fact]
        public async Task Facade_composes_once_then_identifies_and_tracks_the_promo_tag()
        {
            // The GUID gives each run its own app data folder, which is deleted at the end.
            var info = new AppInformation { AppId = 7, AppName = "SollaVanTests" + Guid.NewGuid().ToString("N"), Version = 2.5, PromoTag = "spring" };
            var language = new Language(new CultureInfo("de-DE"));
            var console = new StringWriter();
            // ConsoleLog writes here, so the Identify checks read the captured text.
            Console.SetOut(console);

            // An empty email makes Compose throw and leaves the facade uncomposed.
            await Assert.ThrowsAsync<ApplicationException>(SollaVanFacade.TrackPromoTag);
            var missing = Assert.Throws<ArgumentNullException>(() => SollaVanFacade.Compose(info, "", null, language, new ConsoleLog()));
            Assert.Equal("userEmail", missing.ParamName);
            Assert.False(SollaVanFacade.IsComposed);

            // Port 0 lets the system pick a free port, which is released so the server can bind
            // it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var requests = new List<HttpListenerRequest>();
            _ = LicenseServer.Program.Serve(prefix, requests.Add);
            // Points the tracker at the local server.
            Environment.SetEnvironmentVariable("SOLLAVAN_LICENSE_API", prefix + "index.php");

            SollaVanFacade.Compose(info, "user@example.org", null, language, new ConsoleLog());
            SollaVanFacade.Identify("user@example.org");
            Assert.Contains("Analytics: user@example.org", console.ToString());
            SollaVanFacade.Identify("{user}@example.org");
            Assert.Contains("Analytics: {user}@example.org", console.ToString());

            var infoFile = Path.Combine(ApplicationPathHelper.GetApplicationLocalAppDataPath(info), "info.file");
            try
            {
                await SollaVanFacade.TrackPromoTag();
                // Each parameter comes from info, language or the email: Version 2.5 is sent as
                // "2.5" and the unset features as "False".
                var query = Assert.Single(requests).QueryString;
                Assert.Equal("isEnabled", query["method"]);
                Assert.Equal("user@example.org", query["email"]);
                Assert.Equal("7", query["appId"]);
                Assert.Equal("2.5", query["version"]);
                Assert.Equal("spring", query["affiliate"]);
                Assert.Equal("False", query["feat_adv"]);
                Assert.Equal("False", query["feat_exp"]);
                Assert.Equal("False", query["feat_reg"]);
                Assert.Equal("False", query["feat_tip"]);
                Assert.Equal("de-DE", query["lang"]);
                // The server answers "false", and no info file follows that reply.
                Assert.False(File.Exists(infoFile));

                // With info.file holding the promo tag, the next track sends no request.
                File.WriteAllLines(infoFile, new[] { "spring" });
                await SollaVanFacade.TrackPromoTag();
                Assert.Single(requests);

                // Changes to info after Compose still reach the tracker.
                info.AppId = 0;
                await Assert.ThrowsAsync<ArgumentException>(SollaVanFacade.TrackPromoTag);
                info.AppId = 7;
                info.PromoTag = " ";
                await Assert.ThrowsAsync<ArgumentNullException>(SollaVanFacade.TrackPromoTag);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(infoFile), true);
            }
        }
    }
}
