/// <summary>
/// Count of workers one factory has taken from one WorkPeople source.
/// </summary>
public class WorkFlow_Peoples
{
    public WorkPeople m_people;

    public int m_peopleCount;
}
