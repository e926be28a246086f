using Xunit;

namespace SanGuo.Tests
{
    /// <summary>Job 4: the main city, as the sample seed's player enters it.</summary>
    public class MainCityTests : CityTest
    {
        [Fact]
        public void TheCityShowsTheSeedsPlayer()
        {
            Assert.Equal("[b]Liu Bei", Label(MainCity + "name"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    }
}
