/*
 * Holds a passive friend's name, logo name and cost, set once in the constructor and exposed
 * read-only.
 */
namespace BlazeIt
{
    public class PassiveFriendInfo
    {
        private string name_;
        public string Name
        {
            get { return name_; }
        }
        private string logoName_;
        public string LogoName
        {
            get { return logoName_; }
        }
        private int cost_;
        public int Cost
        {
            get { return cost_; }
        }

        public PassiveFriendInfo(string name, string logoName, int cost)
        {
            name_ = name;
            logoName_ = logoName;
            cost_ = cost;
        }
    }
}
