/*
 * Content with a relative path, a LaxAex path and an index.
 */
namespace ContentManagement.Interface
{
    public interface ILaxAexContent
    {
        string RelativePath {get; set;}
        string LaxAexPath {get; set;}
        int Index {get; set;}
    }
}
