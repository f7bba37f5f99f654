using System.Collections.Specialized;
using ShareModule.Facebook;
using Xunit;

namespace Backend.Tests.ShareModule
{
    public class WizardDataTests
    {
        [Fact]
        public void Descriptions_are_kept_by_image_index_and_out_of_range_ids_are_ignored()
        {
            StringCollection images = new StringCollection { "front.jpg", "inside.jpg" };
            FBWizard_WizardData data = new FBWizard_WizardData(images);

            data.RecordDescription(1, "inside text");
            data.RecordDescription(0, null);
            data.RecordDescription(2, "no such image");

            Assert.Equal(2, data.ImageCount);
            Assert.Equal(new[] { "", "inside text" }, data.GetDescriptions());
            Assert.Equal("", data.GetDescription(-1));
            Assert.Equal("", data.GetDescription(2));
        }
    }
}
