// Menu of the HTML report: a click on a group heading shows or hides the group's links.
function umschalten(id)
{
    var gruppe = document.getElementById(id);
    gruppe.style.display = (gruppe.style.display == 'none') ? '' : 'none';
}
