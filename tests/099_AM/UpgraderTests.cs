/*
 * Upgrades older-format objects into the current custom rule model. One test puts an ampersand in
 * a computer-group device name and checks that the upgraded rule text parses as XML, with that
 * name intact as an ActionProperty value. The other upgrades a URL filter protocol whose
 * IP-and-port blocking is off. It checks that the single resulting custom rule has no gateway
 * location term in its matching condition.
 */
using System.Linq;
using System.Xml;
using Xunit;

namespace Tests.AMModel {

    public class UpgraderTests {

        [Fact]
        public void A88CustomRuleWithAnAmpersandInADeviceNameUpgradesToWellFormedXml() {
            // %COMPUTERNAME% skips the directory lookup, which Mono lacks.
            var rule = Bravitor.AM.CustomRule.ManufactureInstance();
            rule.DisplayName = "%COMPUTERNAME%";
            var device = Bravitor.AM.Device.ManufactureInstance();
            // The raw ampersand must be escaped by the upgrader, or LoadXml below throws.
            device.Host = "R&D Computers";
            device.NameType = Bravitor.AM.HostNameType.ComputerGroup;
            device.HostType = Bravitor.AM.DeviceType.Computer;
            rule.Devices.Add(device);

            var xml = new XmlDocument();
            xml.LoadXml(AM.ObjectModel.Extensions.CustomRuleUpgrader.UpgradeCustomRule(rule));
            // XPath compares against the unescaped attribute value, so exactly one match shows
            // that the escaped text reads back as the original name.
            Assert.Equal(1, xml.SelectNodes("//ActionProperty[@Value='R&D Computers']").Count);
        }

        [Fact]
        public void A88UrlFilterProtocolWithIPAndPortBlockingOffUpgradesWithoutGatewayConditions() {
            var filter = Bravitor.AM.UrlFilter.ManufactureInstance();
            var protocol = Bravitor.AM.UrlFilterProtocol.ManufactureInstance();
            protocol.Name = "http";
            // Blocking is off while an IP and port entry is still present, so the entry must not
            // become a gateway condition.
            protocol.EnableIPAndPortBasedBlocking = false;
            var block = Bravitor.AM.UrlFilterIPAndPortToBlock.ManufactureInstance();
            block.IPAddress = "10.0.0.1";
            block.Port = "80";
            protocol.IPsAndPortsToBlock.Add(block);
            filter.Protocols.Add(protocol);
            var config = Seldavo.AM.Configuration.ManufactureInstance();

            new AM.ObjectModel.Application().Upgrade88UrlFilteringToCustomRules100(filter, config);

            // Single also asserts that the upgrade produced exactly one custom rule.
            Assert.DoesNotContain("cag-gateway-location", config.CustomRules.Single().MatchingCondition);
        }
    }
}
