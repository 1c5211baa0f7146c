/// <summary>
/// Holds the fields of one food, drink or sauce entry. The constructor copies each argument into
/// the field of the same meaning, with no checks.
/// </summary>
public class alimentClass
{
    public int cal;
    public string famille;
    public string groupe;
    public int humeur;
    public int id;
    public string name;
    public string sauce;
    public string title;
    public string type;


    /// <summary>
    /// The arguments come in the order famille, group, sauce and then cal, humeur, which is not the
    /// order of the fields. Callers must follow this order.
    /// </summary>
    public alimentClass(int myid, string myname, string mytitle, string mytype, string myfamille, string mygroup, string mysauce, int mycal, int myhumeur)
    {
        this.id = myid;
        this.name = myname;
        this.title = mytitle;
        this.type = mytype;
        this.famille = myfamille;
        this.groupe = mygroup;
        this.sauce = mysauce;
        this.cal = mycal;
        this.humeur = myhumeur;
    }
}
