using System.Collections.Generic;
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

        [Fact]
        public void Chosen_friends_make_the_upload_no_longer_a_simple_one()
        {
            FBWizard_WizardData data = new FBWizard_WizardData(new StringCollection { "front.jpg" });
            Assert.True(data.IsSimpleUpload);

            data.UploadTarget = new List<FBProfile> { new FBProfile("Ann", "42") };

            Assert.False(data.IsSimpleUpload);
            Assert.Equal("42", Assert.Single(data.GetUploadTargets()).Id);
        }
    }
}
