/// <summary>
/// Doubly linked list node: prev and next links around a payload t.
/// </summary>
public class DoubleLinkedListNode<T> where T : class, new()
{
    public DoubleLinkedListNode<T> prev;

    public DoubleLinkedListNode<T> next;

    public T t = (T)null;
    public DoubleLinkedListNode()
    {

    }
}
