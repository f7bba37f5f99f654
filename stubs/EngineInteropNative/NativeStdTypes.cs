// Stand-in for the native C++ standard library, boost and ATL/CRT helper types that the engine's
// mixed-mode code (EngineInterop) handles only through pointers. The real ones live in the native engine image.
// Empty structs (the code passes them around as pointers and reads fields by offset), and the nested enums it
// casts to and from int.


namespace ATL
{
    public partial struct AtlChild { }
    public partial struct AtlChildData { }
    public partial struct AtlObject { }
    public partial struct AtlSlot { }
    public partial struct AtlString { }
    public partial struct CTime { }
    public partial struct IAtlStringMgr { }
    public partial struct SimpleString { }
    public partial struct StringBuffer { }
    public partial struct StringHolder { }
    public partial struct dd { }
}

namespace Native
{
    public partial struct IntegerTextBuffer { }
}

namespace boost
{
    public partial struct SharedPtrHolder { }
    public partial struct yu { }
}

namespace boost.detail
{
    public partial struct SharedCountedImpl { }
    public partial struct abr { }
    public partial struct abu { }
    public partial struct abv { }
    public partial struct abx { }
    public partial struct aby { }
    public partial struct shared_count { }
    public partial struct sp_counted_base { }
    public partial struct zg { }
    public partial struct zh { }
    public partial struct zi { }
    public partial struct zj { }
    public partial struct zk { }
}

namespace std
{
    public partial struct AllocatorRebind { }
    public partial struct ChunkIterator { }
    public partial struct ColorIterator { }
    public partial struct ColorIteratorBase { }
    public partial struct ColorMap { }
    public partial struct ColorPointerIterator { }
    public partial struct ColorRange { }
    public partial struct ColorVector { }
    public partial struct ContainerIterator { }
    public partial struct ContainerViewBase { }
    public partial struct CopyableRefQw { }
    public partial struct CopyableRefTe { }
    public partial struct CopyableRefTn { }
    public partial struct CopyableRefVg { }
    public partial struct CopyableRefXj { }
    public partial struct DataSourceHolder { }
    public partial struct DataSourceRef { }
    public partial struct DataSourceSizeView { }
    public partial struct DequeIterator { }
    public partial struct DocContainerPointer { }
    public partial struct DocumentHolder { }
    public partial struct DocumentPointer { }
    public partial struct EcardFaceIterator { }
    public partial struct EcardFaceIteratorBase { }
    public partial struct EcardList { }
    public partial struct EditorHolder { }
    public partial struct EngineHolder { }
    public partial struct EntryList { }
    public partial struct FaceIteratorWrapper { }
    public partial struct IntList { }
    public partial struct ItemList { }
    public partial struct IteratorBaseWrapper2 { }
    public partial struct IteratorCore { }
    public partial struct KnIterator { }
    public partial struct KvNodeList { }
    public partial struct KvNodeStorage { }
    public partial struct KxNodeList { }
    public partial struct KxNodeStorage { }
    public partial struct KzNodeList { }
    public partial struct KzNodeStorage { }
    public partial struct LaNodeList { }
    public partial struct LcNodeList { }
    public partial struct LcNodeStorage { }
    public partial struct LdHolder { }
    public partial struct ListContainer2
    {
        public partial struct const_iterator { }
        public partial struct iterator { }
    }
    public partial struct ListHolderA { }
    public partial struct ListIteratorBase { }
    public partial struct ListNodeHolder
    {
        public partial struct _Node { }
    }
    public partial struct ListNodeTypeA
    {
        public partial struct _Node { }
    }
    public partial struct ListSizeInfo { }
    public partial struct ListValueRef { }
    public partial struct MapBase { }
    public partial struct MapContainer
    {
        public partial struct const_iterator { }
        public partial struct iterator { }
    }
    public partial struct MapLevel { }
    public partial struct MapNodeType
    {
        public partial struct _Node { }
    }
    public partial struct MapTail { }
    public partial struct NodeAllocator { }
    public partial struct NodeAllocator2 { }
    public partial struct NodeHandle { }
    public partial struct NodeHeader { }
    public partial struct NodeHolderA { }
    public partial struct NodeHolderB { }
    public partial struct NodeHolderC { }
    public partial struct NodeHolderD { }
    public partial struct NodeHolderE { }
    public partial struct NodeHolderF { }
    public partial struct NodeHolderG { }
    public partial struct NodeHolderH { }
    public partial struct NodeHolderI { }
    public partial struct NodeHolderJ { }
    public partial struct NodeHolderK { }
    public partial struct NodePointerAllocator { }
    public partial struct NodePointerAllocator2 { }
    public partial struct PointRange { }
    public partial struct PointerIterator { }
    public partial struct PreviewHolder { }
    public partial struct PrimaryList { }
    public partial struct PrimaryListCore { }
    public partial struct RecordIterator { }
    public partial struct RecordIteratorBase { }
    public partial struct RecordIteratorCore { }
    public partial struct ReplaceTagsHolder { }
    public partial struct RtIterator { }
    public partial struct SbHolder { }
    public partial struct SecondaryList { }
    public partial struct SecondaryListCore { }
    public partial struct SetContainer
    {
        public partial struct const_iterator { }
        public partial struct iterator { }
    }
    public partial struct SetHolderA { }
    public partial struct SetIteratorBase { }
    public partial struct SetIteratorBase2 { }
    public partial struct SetIteratorHelper { }
    public partial struct SetNodeType
    {
        public partial struct _Node { }
    }
    public partial struct SetValueRef { }
    public partial struct ShortStorage { }
    public partial struct SiContainer { }
    public partial struct SiIterator { }
    public partial struct SlotCheckedIterator { }
    public partial struct SlotIteratorCore { }
    public partial struct SlotVector { }
    public partial struct StHolder { }
    public partial struct StringBuffer { }
    public partial struct StringIterator { }
    public partial struct StringIteratorBase { }
    public partial struct StringPair { }
    public partial struct TableNodeBase { }
    public partial struct TagAllocator { }
    public partial struct TagIteratorBase { }
    public partial struct TagIteratorCore { }
    public partial struct TagRange { }
    public partial struct ToolTipHolder { }
    public partial struct TreeContainer
    {
        public partial struct const_iterator { }
    }
    public partial struct TreeContainer2
    {
        public partial struct const_iterator { }
        public partial struct iterator { }
    }
    public partial struct TreeIteratorBase { }
    public partial struct TreeIteratorCore { }
    public partial struct TreeNodeBase
    {
        public partial struct _Node { }
    }
    public partial struct UshortIteratorCore { }
    public partial struct UshortVectorIterator { }
    public partial struct VectorIterator { }
    public partial struct VectorIteratorBase { }
    public partial struct _Aux_cont { }
    public partial struct _Container_base_aux { }
    public partial struct _Different_checked_iterator_base_type_tag { }
    public partial struct _Iterator_base_aux { }
    public partial struct _Nonscalar_ptr_iterator_tag { }
    public partial struct _Range_checked_iterator_tag { }
    public partial struct _Scalar_ptr_iterator_tag { }
    public partial struct _Swap_move_tag { }
    public partial struct _Unchanged_checked_iterator_base_type_tag { }
    public partial struct _Undefined_move_tag { }
    public partial struct aaa { }
    public partial struct aab { }
    public partial struct aac { }
    public partial struct aco
    {
        public partial struct const_iterator { }
    }
    public partial struct acw { }
    public partial struct acx { }
    public partial struct acy
    {
        public partial struct _Node { }
    }
    public partial struct adh { }
    public partial struct adi { }
    public partial struct adj { }
    public partial struct ef
    {
        public partial struct _Node { }
    }
    public partial struct forward_iterator_tag { }
    public partial struct gx { }
    public partial struct gy { }
    public partial struct gz { }
    public partial struct ip { }
    public partial struct jd
    {
        public partial struct _Node { }
    }
    public partial struct ko { }
    public partial struct ls { }
    public partial struct mc { }
    public partial struct mr { }
    public partial struct ms { }
    public partial struct mu { }
    public partial struct nd { }
    public partial struct nf { }
    public partial struct nh { }
    public partial struct ni { }
    public partial struct nj { }
    public partial struct nk { }
    public partial struct nr { }
    public partial struct nx { }
    public partial struct ny { }
    public partial struct nz { }
    public partial struct oa { }
    public partial struct oe { }
    public partial struct of { }
    public partial struct og { }
    public partial struct oh { }
    public partial struct oj { }
    public partial struct ok { }
    public partial struct os { }
    public partial struct ot { }
    public partial struct ou { }
    public partial struct ov { }
    public partial struct ow { }
    public partial struct random_access_iterator_tag { }
    public partial struct sd { }
    public partial struct tv { }
    public partial struct vl
    {
        public partial struct _Node { }
    }
    public partial struct vw
    {
        public partial struct BitIterator { }
        public partial struct BitReference { }
    }
    public partial struct zp { }
    public partial struct zq { }
    public partial struct zx { }
    public partial struct zy { }
}
