namespace WpfPhotoEditor
{
    public enum PhotoEditorMode
    {
        Standalone,
        /// <summary>
        /// The spelling is part of the public name; renaming it breaks any code or stored value
        /// that uses the name.
        /// </summary>
        Embeded,

        // The modes the host program opens the editor in: each is an embedded edit of a temporary
        // file that is saved back to ImageFilename.
        Standard = Embeded,
        SingleImage = Embeded,
        FromFile = Embeded,
        EditOfPackage = Embeded
    }

    public enum PhotoEditorFunctionCategory
    {
        None,
        All,
        Quick,
        Edit,
        Effects
    }
}
