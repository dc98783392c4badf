namespace NendUnityPlugin.Layout
{
    /// <summary>
    /// ViewTagJSONを生成するクラスのインターフェース
    /// </summary>
    public interface NendAdLayoutBuilder
    {
        /// <summary>
        /// JSON stringで生成
        /// </summary>
        /// <returns>Json string</returns>
        string Build();
    }
}
