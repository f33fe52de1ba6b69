/*
 * 广告类型，名字作为SDK的广告类型参数
 * */
public enum AdType
{
    Banner,//横幅
    Feed,//信息流
    Interstitial,//插屏
    RewardVideo//激励视频
}
