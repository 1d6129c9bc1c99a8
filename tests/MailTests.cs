/*
 * Posts the site's mail-sending forms through Site and checks the JSON files that the mail server
 * writes into Folder: subject, envelope sender and recipients, From and To headers, and the exact
 * body lines. Each test puts a fresh random token into a form field. Mail then polls the folder
 * for the one stored message whose body holds it, so mail from other tests is never mistaken for
 * its own. Sent makes a single check that no stored file holds a token, for the cases that must
 * not send. The failure test stops the server through Script and restarts it in a finally block,
 * so the tests that follow find it running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RaldaDor.Tests
{
    /// <summary>
    /// The forms that send mail, posted as the pages post them. The SMTP stand-in that test.sh
    /// starts stores each message as a JSON file in RALDADOR_MAIL; each test finds its own by a
    /// token it typed into the form.
    /// </summary>
    public class MailTests
    {
        /// <summary>
        /// Empty when the variable is unset; Directory.Exists("") is false, so Mail then waits
        /// through every attempt and fails, and Sent returns false.
        /// </summary>
        static readonly string Folder = Environment.GetEnvironmentVariable("RALDADOR_MAIL") ?? "";
        static readonly string Script = Environment.GetEnvironmentVariable("RALDADOR_MAIL_SH") ?? "";

        static string Token()
        {
            // The "N" format gives 32 lowercase hex digits without hyphens, so a token is 13
            // characters: "T" and then 12 hex digits.
            return "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>The one stored message whose body holds the token.</summary>
        static JObject Mail(string token)
        {
            // Up to 50 passes with 100 ms sleeps, about five seconds in all, because the file may
            // appear after the HTTP response has returned.
            for (int i = 0; i < 50; i++)
            {
                // Every *.json file is parsed again on each pass, and a missing folder counts as
                // no match.
                var found = Directory.Exists(Folder)
                    ? Directory.GetFiles(Folder, "*.json").Select(f => JObject.Parse(File.ReadAllText(f)))
                        .Where(m => ((string)m["body"]).Contains(token)).ToList()
                    : new System.Collections.Generic.List<JObject>();
                if (found.Count > 0)
                {
                    // Two or more matching messages fail the test instead of one being picked, so
                    // a message sent twice is caught.
                    Assert.Single(found);
                    return found[0];
                }
                Thread.Sleep(100);
            }
            throw new Xunit.Sdk.XunitException("no stored mail holds " + token + " in " + Folder);
        }

        static bool Sent(string token)
        {
            // Makes one check with no waiting, and searches each file's whole raw text rather than
            // only the body.
            return Directory.Exists(Folder) && Directory.GetFiles(Folder, "*.json").Any(f => File.ReadAllText(f).Contains(token));
        }

        static string[] Lines(JObject mail)
        {
            // Trailing line breaks are dropped, then the body is split on \n and each \r is
            // trimmed, so "a\r\nb\r\n" gives ["a", "b"] just as "a\nb" does.
            return ((string)mail["body"]).TrimEnd('\r', '\n').Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
        }

        static void AssertMail(JObject mail, string subject, string sender, string recipient, string[] lines)
        {
            Assert.Equal(subject, (string)mail["subject"]);
            Assert.Equal(sender, (string)mail["mail_from"]);
            // The From header only has to contain the sender, since it may also carry a display
            // name; some tests check that name separately.
            Assert.Contains(sender, (string)mail["from"]);
            // The envelope must list exactly one recipient.
            Assert.Equal(new[] { recipient }, mail["rcpt_tos"].ToObject<string[]>());
            Assert.Equal(recipient, (string)mail["to"]);
            Assert.Equal(lines, Lines(mail));
        }

        static bool Success(Page page)
        {
            Assert.Equal(200, page.Status);
            // A missing "success" field makes the cast throw instead of counting as false.
            return (bool)JObject.Parse(page.Text)["success"];
        }

        static void MailServer(string command)
        {
            // Only "start" gets the folder, quoted, as a second argument; any other command is
            // passed alone.
            var info = new ProcessStartInfo(Script, command == "start" ? "start \"" + Folder + "\"" : command) { UseShellExecute = false };
            using (var process = Process.Start(info))
            {
                process.WaitForExit();
                // A nonzero exit code from the script fails the calling test.
                Assert.Equal(0, process.ExitCode);
            }
        }

        // The inquiry popup's fields, their labels in the mail, in the mail's order.
        static readonly string[,] InquiryFields =
        {
            { "CompanyNameh", "Company Name" }, { "Companyactivity", "Company activity" }, { "Adressh", "Adress" },
            { "countryen", "Country" }, { "Telephoneh", "Telephone" }, { "Website", "Website" },
            { "Namehen", "Contact person name" }, { "Email", "Email" }, { "Title", "Title" },
            { "Telephonemobile", "Telephone , mobile number" }, { "Quantityrequired", "Quantity required" },
            { "Packingen", "Packing" }, { "Destination", "Destination" }, { "Shipmentterms", "Shipment terms" },
            { "Applicationen", "Application of this product" },
        };

        [Theory]
        [InlineData("en", "Nora Visitor")]
        [InlineData("ar", "نورة الزائرة")]
        public void ContactFormMailsTheSettingsAddressFromTheVisitor(string area, string name)
        {
            var token = Token();
            // The token is lowercased for the local part, and the Message field still carries it
            // so that Mail can find the message.
            var email = token.ToLowerInvariant() + "@visitor.example";
            var page = new Site().Post("/" + area + "/Home/SendMail",
                "name", name, "email", email, "Phone", "+20 100 555 0101", "Message", "Please call me " + token);
            // After a successful send the form redirects, and FinalUrl is the path reached after
            // following that redirect.
            Assert.Equal("/" + area + "/Home/Success", page.FinalUrl);

            // The sender is the visitor's address and the recipient the fixed settings address.
            // The body lines are compared exactly, so "Phone" really has no colon.
            AssertMail(Mail(token), "Contact Us", email, "info@raldador.example", new[]
            {
                "First name: " + name, "Email: " + email, "Phone +20 100 555 0101", "Message: Please call me " + token,
            });

            // The "x" suffix makes a token that the valid message above does not contain, so Sent
            // can only find mail sent by this malformed post.
            var error = new Site().Post("/" + area + "/Home/SendMail",
                "name", name, "email", "not an address", "Phone", "1", "Message", "Malformed " + token + "x");
            Assert.Equal(200, error.Status);
            // The URL staying on SendMail means there was no redirect to Success.
            Assert.Equal("/" + area + "/Home/SendMail", error.FinalUrl);
            Assert.Contains("Error", error.Text);
            Assert.False(Sent(token + "x"));
        }

        [Theory]
        [InlineData("Wood panels", "Marble tiles", "Wood panels")]
        [InlineData("other", "Marble tiles", "Marble tiles")]
        public void RegistrationPopupMailsItsFields(string product, string other, string inMail)
        {
            // The token is carried in the company name, which Mail searches for in the body.
            var company = "Dunes Trading " + Token();
            var page = new Site().Post("/en/Home/sendToEmail",
                "CompanyName", company, "Adress", "12 Nile Street", "countryen", "Egypt", "Telephone", "+20 2 555 0100",
                "Website", "dunes.example", "Companyactivity", "Import", "Personname", "Omar Said", "Title", "Buyer",
                "Prointerested", product, "other", other, "Email", "omar@dunes.example", "Mobile", "+20 100 555 0102");
            Assert.True(Success(page));

            var mail = Mail(company);
            // The body lines come in a different order from the posted fields, and "Title:Buyer"
            // has no space after the colon.
            AssertMail(mail, "Registration", "info@sample-trading.example", "info@sample-trading.example", new[]
            {
                "Company Name: " + company, "Adress: 12 Nile Street", "Country: Egypt", "Telephone: +20 2 555 0100",
                "Email: omar@dunes.example", "Mobile: +20 100 555 0102", "Website: dunes.example", "Company activity: Import",
                "Title:Buyer", "Contact person name: Omar Said", "Product you are interested in: " + inMail,
            });
            Assert.Contains(company, (string)mail["from"]);
        }

        [Theory]
        [InlineData("/en/Products/sendToEmail", "sales@company.example")]
        [InlineData("/ar/Home/sendToEmail", "sales@trading-company.example")]
        public void ProductInquiryMailsEveryLabelLine(string path, string address)
        {
            var token = Token();
            // Two slots per row, in the name, value, name, value form that Site.Post expects.
            var fields = new string[InquiryFields.GetLength(0) * 2];
            var lines = new string[InquiryFields.GetLength(0)];
            for (int i = 0; i < lines.Length; i++)
            {
                // Only the first value, an Arabic company name, carries the token. The others are
                // like i = 1: "value 1 of Companyactivity", which is expected in the mail as
                // "Company activity: value 1 of Companyactivity".
                var value = i == 0 ? "شركة الواحة " + token : "value " + i + " of " + InquiryFields[i, 0];
                fields[2 * i] = InquiryFields[i, 0];
                fields[2 * i + 1] = value;
                lines[i] = InquiryFields[i, 1] + ": " + value;
            }
            Assert.True(Success(new Site().Post(path, fields)));

            var mail = Mail(token);
            AssertMail(mail, "Inquiry for product", address, address, lines);
            Assert.Contains("شركة الواحة " + token, (string)mail["from"]);
        }

        [Fact]
        public void ArabicContactPageMailsTheFixedAddress()
        {
            var token = Token();
            var email = token.ToLowerInvariant() + "@visitor.example";
            var page = new Site().Post("/ar/ContactUs", "name", "سارة أحمد", "Address", "شارع النيل 12",
                "email", email, "budget", "5000", "country", "مصر", "Phone", "0100 555 0103", "Message", "أريد عرض سعر " + token);
            // The page stays on /ar/ContactUs instead of redirecting, and shows its thank-you text
            // there.
            Assert.Equal("/ar/ContactUs", page.FinalUrl);
            Assert.Equal(200, page.Status);
            Assert.Contains("Thank You For Your Message", page.Text);

            var mail = Mail(token);
            AssertMail(mail, "Contact Us", email, "info@company.example", new[]
            {
                "name: سارة أحمد", "Address: شارع النيل 12", "Email: " + email, "Budget: 5000", "Country: مصر",
                "Phone 0100 555 0103", "Message: أريد عرض سعر " + token,
            });
            Assert.Contains("سارة أحمد", (string)mail["from"]);
        }

        [Fact]
        public void WithoutTheMailServerTheFormsReportFailure()
        {
            var token = Token();
            MailServer("stop");
            try
            {
                var site = new Site();
                // With the server stopped, the registration popup answers 200 with success false.
                Assert.False(Success(site.Post("/en/Home/sendToEmail", "CompanyName", "Down " + token, "Prointerested", "x")));
                var error = site.Post("/ar/ContactUs", "name", "N", "email", "n@visitor.example", "Message", token);
                Assert.Equal(200, error.Status);
                Assert.Equal("/ar/ContactUs", error.FinalUrl);
                Assert.Contains("Error", error.Text);
            }
            finally
            {
                // Runs even when an assertion above fails, so the later tests still find the mail
                // server running.
                MailServer("start");
            }
            // Checked only after the restart, so mail queued and delivered on restart would also
            // be caught.
            Assert.False(Sent(token));
        }
    }
}
