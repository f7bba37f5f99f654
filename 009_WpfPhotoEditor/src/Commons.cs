namespace WpfPhotoEditor
{
    public enum PhotoEditorMode
    {
        Standalone,
        /// <summary>
        /// The spelling is part of the public name; renaming it breaks any code or stored value
        /// that uses the name.
        /// </summary>
        Embeded 
    }

    public enum PhotoEditorFunctionCategory
    {
        All,
        Quick,
        Edit,
        Effects
    }
}
