// Stand-in for the M2H Localization package's LanguageCode (N means none).
public enum LanguageCode { N, EN, AR }
