namespace VMware.Vim
{
    public class VimClient { }
}
