// Empty shows no banner
public enum MyBannerSizeEnum {
  Empty,
  Banner
}
