set -e
d=$(mktemp -d)
printf 'a\nb\n' >$d/q
printf 'Message :0\nMessage :1\nExiting the application\n' >$d/w
echo | dotnet run --project src/RXQueueConsumer -- $d q | diff $d/w -
echo '1 passed, 0 failed'
