/*
 * Checks the area-code, upload-file-type and user-rank conversions of Jalvatia.CommonEnums. A null
 * code, the unknown code "2" and each Null member map to Null or null instead of throwing. Rank
 * encryption values are only compared, never read.
 */
using Jalvatia.CommonEnums;
using Xunit;

public class JalvatiaCommonEnumsTests
{
    [Fact]
    public void CodesTurnIntoEnumsAndTexts()
    {
        Assert.Equal(MLBGoodsAreaCodeEnum.China, "0".ConvertMLBGoodsAreaCodeEnum());
        Assert.Equal(MLBGoodsAreaCodeEnum.Abroad, "1".ConvertMLBGoodsAreaCodeEnum());
        Assert.Equal(MLBGoodsAreaCodeEnum.Null, ((string)null).ConvertMLBGoodsAreaCodeEnum());
        Assert.Equal("国外", "1".ConvertMLBAreaCode());
        Assert.Null("2".ConvertMLBAreaCode());
        Assert.Equal("IMMO", UploadFileTypeEnum.IMMO.ConvertUploadFileTypeEnum());
        Assert.Null(UploadFileTypeEnum.Null.ConvertUploadFileTypeEnum());
        Assert.NotNull(UserRankEnum.Admin.GetUserRankEncryptValue());
        Assert.NotEqual(UserRankEnum.Vip1.GetUserRankEncryptValue(), UserRankEnum.Vip2China.GetUserRankEncryptValue());
        Assert.Null(UserRankEnum.Null.GetUserRankEncryptValue());
    }
}
