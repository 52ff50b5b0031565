using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Utilities;
using Xunit;

namespace WebSpider.Tests
{
    public class TriggerXmlTests
    {
        private static T RoundTrip<T>(T trigger) where T : EntityBase, IXmlSerializable, new()
        {
            StringBuilder text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text))
                trigger.WriteXml(writer);
            T back = new T();
            using (XmlReader reader = XmlReader.Create(new StringReader(text.ToString())))
            {
                reader.MoveToContent();
                back.ReadXml(reader);
            }
            return back;
        }

        [Fact]
        public void DailyTriggerKeepsIntervalStartAndRepetition()
        {
            Bootstrap daily = new Bootstrap(3);
            daily.LastUpdated = new DateTime(2026, 3, 4, 5, 6, 7);
            daily.Relation.Interval = TimeSpan.FromMinutes(15);
            daily.Relation.Duration = TimeSpan.FromHours(2);

            Bootstrap back = RoundTrip(daily);

            Assert.Equal(3, back.Interval);
            Assert.Equal(daily.LastUpdated, back.LastUpdated);
            Assert.Equal(TimeSpan.FromMinutes(15), back.Relation.Interval);
            Assert.Equal(TimeSpan.FromHours(2), back.Relation.Duration);
        }

        [Fact]
        public void WeeklyTriggerKeepsWeeksAndDays()
        {
            ArchiveEntity weekly = new ArchiveEntity();
            weekly.Limit = 2;
            weekly.Flags = JobFlags.Monday | JobFlags.Friday;
            weekly.LastUpdated = new DateTime(2026, 1, 2, 8, 0, 0);

            ArchiveEntity back = RoundTrip(weekly);

            Assert.Equal(2, back.Limit);
            Assert.Equal(JobFlags.Monday | JobFlags.Friday, back.Flags);
            Assert.Equal(weekly.LastUpdated, back.LastUpdated);
        }
    }
}
