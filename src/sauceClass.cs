// variables de chaque sauce.
public class sauceClass{
    public int id;
    public string name;
    public string title;
    public string type;
    public string famille;
    public string sauce;
    public string groupe;
    public int cal;
    public int humeur;

    /// <summary>
    /// The parameter order differs from the field order: the group comes sixth and the sauce
    /// seventh. Each argument is stored unchanged in its field.
    /// </summary>
    public sauceClass(int myid, string myname, string mytitle, string mytype, string myfamille, string mygroup, string mysauce, int mycal, int myhumeur)
    {
        id = myid;
        name = myname;
        title = mytitle;
        type = mytype;
        famille = myfamille;
        groupe = mygroup;
        sauce = mysauce;
        cal = mycal;
        humeur = myhumeur;
    }

}
